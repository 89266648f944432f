/*
 * Base for objects whose animation speed and sound pitch follow game time. Subclasses name an
 * Animator or a legacy Animation state, plus two clip names, and Start turns those names into
 * AudioSources on the same object. ChangeSpeed eases from the current speed to a target through
 * iTween, and SendKillObjectMessage tells a touched Killable how it died.
 */
using UnityEngine;

public abstract class MainTimeManaged : MonoBehaviour, TimeManagable {

	public abstract KillTypes killType {
		get;
	}

	public abstract string animationName {
		get;
	}

	public abstract Animator _animator {
		get;
	}

	public abstract Animation _animation {
		get;
	}

    public abstract string _audioSourceName {
        get;
    }

    public abstract string _killingSourceName {
        get;
    }

    private AudioSource audioSource;
    private AudioSource killingAudioSource; 

    void Start() {
		audioSource = getAudioSourceByName(_audioSourceName);
        killingAudioSource = getAudioSourceByName(_killingSourceName);
    }

    void Update() {

    }

    public void ChangeSpeed(float speedMultiplier) {
		// The start value comes from the Animator, else from the named Animation state, else from
		// the audio pitch, else 0. With an Animator at speed 1, ChangeSpeed(0.5f) eases from 1 to
		// 0.5.
		float start = 0;
		if (_animator != null) {
			start = _animator.speed;
		} else if (_animation != null) {
			start = _animation[animationName].speed;
        } else if (audioSource != null) {
            start = audioSource.pitch;
        }
		// iTween calls easing on this object at each step, going from the current speed to
		// speedMultiplier along an ease-out curve.
		iTween.ValueTo(gameObject, iTween.Hash("from", start, 
                                               "to", speedMultiplier, 
                                               "easetype", iTween.EaseType.easeOutQuint, 
                                               "onupdate", "easing"));


	}

	void easing(float value) {
		if (this._animator != null) {
			this._animator.speed = value;
		} else if (_animation != null) {
			_animation [animationName].speed = value;
		}
        // Pitch is set apart from the animation branch, so an object with both has both eased.
        if (this.audioSource != null) {
            this.audioSource.pitch = value;
        }
	}
    
    public void SendKillObjectMessage(GameObject gObject) {
        Component killable = gObject.GetComponent(typeof(Killable));
        // The killing sound plays only when the touched object has a Killable component.
        if (killable != null) {
            ((Killable) killable).KillObject(killType);
            if (this.killingAudioSource != null) {
                killingAudioSource.PlayOneShot(killingAudioSource.clip);
            }
        }
    }

    protected AudioSource getAudioSourceByName(string name) {
        AudioSource[] audioSources = GetComponents<AudioSource>();
        foreach(AudioSource aSource in audioSources) {
            // Returns the first source whose clip name matches. A null name matches no clip, so
            // the result is null.
            if(aSource.clip.name == name) {
                return aSource;
            }
        }
        return null;
    }
	
}
