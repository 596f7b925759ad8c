/*
 * Sets listener volume to log10(level × 10): level 1 gives volume 1, and 0.1 gives 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioControl : MonoBehaviour
{
    public void SetAudioLevel(float newLevel)
    {
        AudioListener.volume = Mathf.Log10(newLevel * 10);
    }
}
