/*
 * Drives slider A01 from a timer shared through MyGlos. Button "001" sets VideoInt to start
 * counting, and "002" stops the count and zeroes it. While counting, Update adds frame time and
 * writes the whole seconds to the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class MySLiser : MonoBehaviour {  //滑动条
    public Text timerLabel;
    public static string ceshi;
    public Slider A01;
	public void UpdateValue()
    {
    }


	public void OnClick() {
        if (name == "001")
        {
            MyGlos.VideoInt = 1;
        }
        if (name == "002")
        {
            MyGlos.VideoInt =0;
            MyGlos.timeupdate = 0;
        }
	}
	
	// Update is called once per frame
	public void Update () {

        if(MyGlos.VideoInt==1)
        {
            MyGlos.timeupdate+=Time.deltaTime;
            Debug.LogError(MyGlos.timeupdate);
            if(MyGlos.timeupdate>0)
            {
                float a = MyGlos.timeupdate;
                // "f0" rounds to a whole number, so 2.6 seconds becomes "3" and the slider moves
                // in one-second steps.
                string str = a.ToString("f0");
               
                A01.value = float.Parse(str);
                Debug.LogError(A01.value);
            }
            else if(MyGlos.timeupdate<0)
            {
                float a = 0;
                string str = a.ToString("f0");
                A01.value =float.Parse(str);
                Debug.LogError(A01.value);
            }
        }
        else if (MyGlos.VideoInt == 0)
        {
            A01.value = 0;
        }
	
	}
}
