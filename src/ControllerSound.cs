/*
 * Sound player kept across scene loads and reached through a static instance set in Awake. Click
 * plays the assigned clip once at this object's position.
 */
using UnityEngine;

public class ControllerSound : MonoBehaviour {
    public static ControllerSound controllerSound;
    public AudioClip click;

    void Awake()
    {
        controllerSound = this;
    }
    // Use this for initialization
    void Start () {

        DontDestroyOnLoad(gameObject);
	}

    public void PlaySound(AudioClip audioClip)
    {
        AudioSource.PlayClipAtPoint(audioClip, transform.position);
    }
    public void Click()
    {
        PlaySound(click);
    }
}
