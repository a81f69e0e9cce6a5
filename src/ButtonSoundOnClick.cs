/*
 * Plays one clip, without looping, from an AudioSource it adds to its own object whenever a
 * pointer presses down on it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonSoundOnClick : MonoBehaviour, IPointerDownHandler
{
	public AudioClip click;
	
	// Use this for initialization
	private AudioSource source;
	
	void Start ()
	{
		source = gameObject.AddComponent<AudioSource>();
		source.clip = click;
		source.loop = false;
    }

	public void OnPointerDown(PointerEventData eventData)
	{
		source.Play();
	}

}
