/*
 * Keeps an AudioSource and volume bounds; OnValueChanged prints whatever value it receives.
 */
using UnityEngine;

public class Bj : MonoBehaviour
{

    public AudioSource audios01;
    public float audiomix;
    public float audiomax = 1;
    // Use this for initialization
    void Start()
    {

    }

    void OnValueChanged(float value)
    {
        print(value);
    }
}
