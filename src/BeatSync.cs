using UnityEngine;
using System.Collections;

public class BeatSync : MonoBehaviour
{
    public GameObject beatSyncedObject; // Object you want to sync with the beat

    public float beatThreshold = 0.01f; // Adjust this threshold as needed

    /// <summary>
    /// GetSpectrumData needs a power-of-two length from 64 to 8192.
    /// </summary>
    private float[] samples = new float[64]; // Buffer to hold audio data
    private AudioSource audioSource; // Reference to the audio source
    private float previousBeatTime = 0f; // Timestamp of the previous beat

    private bool isBeatActive = false;

    void Start()
    {
        beatSyncedObject.GetComponent<Animator>().SetBool("IsBeatActive", true);
        audioSource = GetComponent<AudioSource>();

        StartCoroutine(BeatCoroutine());
    }
    void Update()
    {
        // Get the current audio spectrum data
        audioSource.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);

        // Calculate the average amplitude of the audio spectrum
        float average = 0f;
        for (int i = 0; i < samples.Length; i++)
        {
            average += samples[i];
        }
        // The mean of all 64 bins is what gets compared against beatThreshold.
        average /= samples.Length;

        // Check if the average amplitude exceeds the beat threshold
        if (average > beatThreshold && !isBeatActive)
        {
            // Trigger the beat-synced behavior
            StartCoroutine(OnBeat());
        }
    }


    /// <summary>
    /// Keeps the Animator's "Beat" true for 0.225 s; PunchSync only counts hits while it is set.
    /// </summary>
    IEnumerator OnBeat()
    {

        // Set before the wait so Update starts no second OnBeat while this beat is held.
        isBeatActive = true;

        if (beatSyncedObject != null)
        {
            beatSyncedObject.GetComponent<Animator>().SetBool("Beat", true);

        }

        // Hold the beat for a short duration
        yield return new WaitForSeconds(0.225f);

        isBeatActive = false;

        beatSyncedObject.GetComponent<Animator>().SetBool("Beat", false);

    }
    IEnumerator BeatCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.00625f);
        }
    }





}
