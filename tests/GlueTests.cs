// The game's own glue, run in this process on the game scene: CoroutineManager. One in-process
// game at a time (statics), hence the collection.
using System;
using System.Collections;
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
