using System.Collections;
using UnityEngine;

public static class AudioHelper {
	/// <summary>
	/// Plays a one-shot sound when sound is on; the object goes when the clip ends.
	/// </summary>
	public static void CreatePlayAudioObject( AudioClip clip ) {
		if( !GameManager.IsSoundOn ) {
			return;
		}

		GameObject audioObject = new GameObject( "Audio-" + clip.name );
		AudioSource source = audioObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();

		Object.Destroy( audioObject, clip.length );
	}

	/// <summary>
	/// Returns the music object of that name, made silent and playing when there is none. It is kept
	/// across scenes.
	/// </summary>
	public static GameObject CreateGetFadeAudioObject( AudioClip clip, bool loop, AnimationClip fadeClip, string name ) {
		GameObject audioObject = GameObject.Find( name );

		if( audioObject == null ) {
			audioObject = new GameObject( name );
			AudioSource source = audioObject.AddComponent<AudioSource>();
			source.clip = clip;
			source.loop = loop;
			source.volume = 0f;
			source.Play();

			Object.DontDestroyOnLoad( audioObject );
		}

		return audioObject;
	}

	/// <summary>
	/// Moves the volume to target over a second. A target of -1 fades to 0 and then, with
	/// destroy, removes the object.
	/// </summary>
	public static IEnumerator FadeAudioObject( GameObject audioObject, float target, bool destroy ) {
		AudioSource source = audioObject.GetComponent<AudioSource>();
		float from = source.volume;
		float to = ( target < 0 ) ? 0f : target;

		for( float time = 0f; time < 1f; time += Time.deltaTime ) {
			source.volume = from + ( to - from ) * time;
			yield return null;

			if( audioObject == null ) {
				yield break;
			}
		}

		source.volume = to;

		if( target < 0 && destroy ) {
			Object.Destroy( audioObject );
		}
	}
}
