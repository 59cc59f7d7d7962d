// The game's own glue, run in this process on the game scene: SDKManager's rewarded video and
// CoroutineManager. One in-process game at a time (statics), hence the collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    [CollectionDefinition("InProcessGame", DisableParallelization = true)]
    public class InProcessGame
    {
        static bool booted;

        // Boots the game scene once per process, on a fresh save folder.
        public static void Boot()
        {
            if (booted)
            {
                return;
            }
            booted = true;
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Path.Combine(Path.GetTempPath(), "game-inproc-" + Guid.NewGuid().ToString("N")));
            new GameObject("PlaySoundManager").AddComponent<PlaySoundManager>();
            SceneManager.RegisterBuilder(1, Scenes.BuildGame);
            SceneManager.LoadScene(1);
            Wait(3);
        }

        // Runs the frames of so many seconds, as the start program's `wait` does.
        public static void Wait(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / EngineLoop.Step); i++)
            {
                EngineLoop.Frame();
            }
        }
    }

    [Collection("InProcessGame")]
    public class GlueTests
    {
        [Fact]
        public void RewardVideoPaysItsPlacementOnceAndNoAdShowsTheTip()
        {
            InProcessGame.Boot();
            var paid = new List<int>();
            EventDispatcher.EventHandler listener = value => paid.Add((int)value);
            EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnViewVideo, listener);
            var player = SingletonSelf<PlayerInfo>.GetSingleton();
            int videos = player.VideoCount;
            int speed = player.DoubleSpeedTime;
            SingletonSelf<ViewManager>.GetSingleton().OpenView<DoubleSpeedView>("DoubleSpeedView");
            try
            {
                SDKManager.Instance.ShowRewardAd(VideoEventName.AD_DoubleSpeed);
                Environment.SetEnvironmentVariable("GAME_NO_ADS", "1");
                InProcessGame.Wait(0.1);
                Assert.Equal(new[] { VideoEventName.AD_DoubleSpeed }, paid);
                Assert.Equal(videos + 1, player.VideoCount);
                Assert.Equal(speed + 150, player.DoubleSpeedTime);

                SDKManager.Instance.ShowRewardAd(VideoEventName.AD_DoubleSpeed);
                InProcessGame.Wait(0.1);
                Assert.Single(paid);
                Assert.True(player.DoubleSpeedTime <= speed + 150);
                var tip = GameObject.Find("TipsView(Clone)");
                Assert.Equal("No more viedo, try later please", tip.transform.Find("Label").GetComponent<UILabel>().text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_NO_ADS", null);
                EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnViewVideo, listener);
            }
        }

        [Fact]
        public void CoroutinesOfOneTypeRunSideBySideUntilAllAreDestroyed()
        {
            InProcessGame.Boot();
            int first = 0, second = 0;
            CoroutineManager.CreateCoroutine(CoroutineManagerType.MergeTween, Count(() => first++));
            CoroutineManager.CreateCoroutine(CoroutineManagerType.MergeTween, Count(() => second++));
            InProcessGame.Wait(0.2);
            Assert.True(first >= 5 && second >= 5);
            CoroutineManager.DestroyAllCoroutine();
            InProcessGame.Wait(0.1);
            int stopped = first;
            InProcessGame.Wait(0.2);
            Assert.Equal(stopped, first);
            Assert.Equal(stopped, second);
        }

        static IEnumerator Count(Action tick)
        {
            while (true)
            {
                tick();
                yield return null;
            }
        }
    }
}
