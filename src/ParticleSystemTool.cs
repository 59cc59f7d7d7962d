/*
 * Scales, records and replays every particle system under a game object, and collects its
 * renderers' materials so their draw order can be changed. GetScales records each system's start
 * size once. The list overload of ScaleParticleSystem then sets sizes from those recorded values,
 * while the plain overload multiplies the current values, so repeat calls compound.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class ParticleSystemTool
{
    /// <summary>
    /// Multiplies each system's current start size, speed, rotation and local scale, inactive
    /// systems included; calling with 2 twice gives four times the size. The root's scale is then
    /// set outright to (scale, scale, 1), not multiplied.
    /// </summary>
    public static void ScaleParticleSystem(GameObject gameObj, float scale)
    {
        ParticleSystem[] particles = gameObj.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem effect in particles)
        {
            effect.startSize *= scale;
            effect.startSpeed *= scale;
            effect.startRotation *= scale;
            effect.transform.localScale *= scale;
        }
        gameObj.transform.localScale = new Vector3(scale, scale, 1);
    }

    /// <summary>
    /// Sets start size to scale times the recorded value, so repeat calls do not drift: a recorded
    /// 0.5 with scale 2 always gives 1.0.
    /// </summary>
    public static void ScaleParticleSystem(GameObject gameObj, List<ParticleSystemData> datas, float scale)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            datas[i].m_effect.startSize = scale * datas[i].m_scale;
        }
        gameObj.transform.localScale = new Vector3(scale, scale, 1);
    }

    public static List<ParticleSystemData> GetScales(GameObject gameObj)
    {
        List<ParticleSystemData> datas = new List<ParticleSystemData>();
        ParticleSystem[] particles = gameObj.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            datas.Add(new ParticleSystemData() { m_effect = particles[i], m_scale = particles[i].startSize });
        }
        return datas;
    }

    /// <summary>
    /// Finds only active renderers, and reading materials gives each renderer its own instances, so
    /// later edits leave shared material assets untouched.
    /// </summary>
    public static List<Material> GetMaterialsByTargetEffect(GameObject gameObj)
    {
        List<Material> datas = new List<Material>();
        var renderers = gameObj.GetComponentsInChildren<Renderer>();

        for (int i = 0; i < renderers.Length; i++)
        {
            var materials = renderers[i].materials;
            for (int j = 0; j < materials.Length; j++)
            {
                datas.Add(materials[j]);
            }
        }
        return datas;
    }

    public static void Play(GameObject gameObj)
    {
        gameObj.SetActive(true);
        ParticleSystem[] particles = gameObj.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
    }
}

public class ParticleSystemData
{
    public ParticleSystem m_effect;
    public float m_scale = 1.0f;
}
