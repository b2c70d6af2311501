/*
 * Plays a particle burst at a given position. Play moves and activates the object, then a
 * coroutine starts the particles a frame later and deactivates the object after one second. Calls
 * made while the particles are playing are ignored.
 */
using UnityEngine;
using System.Collections;

public class TouchEffect : MonoBehaviour
{
    private ParticleSystem mParticleSystem;

    public void Play(Vector3 pos)
    {
        if (mParticleSystem == null)
        {
            mParticleSystem = GetComponent<ParticleSystem>();
        }
        if (IsPlaying())
        {
            return;
        }
        transform.position = pos;
        gameObject.SetActive(true);
        StartCoroutine(Playing());
    }

    public bool IsPlaying()
    {
        return(mParticleSystem.isPlaying);
    }
    IEnumerator Playing()
    {
        yield return null;
        mParticleSystem.Play();
        // This fixed one-second wait ends the effect no matter how long the particles would run.
        yield return new WaitForSeconds(1f);
        Played();
    }
    void Played()
    {
        gameObject.SetActive(false);
    }
}
