/*
 * Logs and advances the scene object named Slider each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeSlider : MonoBehaviour {

    public static long time;

    // Update is called once per frame
    public void Update()
    {      
        Debug.LogError(GameObject.Find("Slider").GetComponent<Slider>().value);
        // Because time is static and never reset here, the loop runs once, leaving the slider at
        // 99/100 = 0.99.
        for (; time < 100; time++)
        {
            GameObject.Find("Slider").GetComponent<Slider>().value = time / 100f;
        }   
    }

    private void OnValueChanged(float value)
    {
        print(value);
    }
   
}
