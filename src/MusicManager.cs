using UnityEngine;

/// <summary>
/// Keeps one music object alive across scene loads so playback does not restart.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public AudioClip[] songs;
    public int currentSong = 0;

    
    static MusicManager instance = null;



    void Awake()
    {

        // A copy arriving with a reloaded scene is removed at once so only the first instance
        // keeps playing.
        if (instance)
        {

           
            DestroyImmediate(gameObject);

        }
        else
        {

            

           
            DontDestroyOnLoad(gameObject);
            instance = this;

            

        }

      

    }

    void Start()
    {
        DontDestroyOnLoad(gameObject); //yess same audio clip will be playing no matter what
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        // Clears the static only for the kept instance, so destroying a duplicate does not reset
        // it.
        if (instance == this)
        { instance = null; }
    }

	public void pauseMusic(){
		gameObject.GetComponent<AudioSource> ().enabled = false;
		}


	public void resumeMusic(){
		gameObject.GetComponent<AudioSource> ().enabled = true;

	}

	/// <summary>
	/// Advances to the next clip and wraps to 0 after the last; with three songs, index 2 goes to
	/// 0.
	/// </summary>
	public void changeMusic(){
		GetComponent<AudioSource> ().Stop (); //first stop any song that is currently playing
		//than decide if theres a nother song to play
		if (currentSong < songs.Length - 1) //song length - 1 because counting starts from 0
		{
			currentSong = currentSong + 1;
		} else {
			currentSong = 0;
		}
		//assign the song

		GetComponent<AudioSource> ().clip = songs [currentSong];
		GetComponent<AudioSource> ().Play (); //play the song again
	}
}
