/*
 * Plays the wheel spin sound whenever any collider enters this trigger.
 */
using UnityEngine;

public class TurntableSoundCollider : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        PlaySoundManager.Instance.PlayAudio("spin_Rotation");
    }
}
