/*
 * Blinks two light objects alternately and seeds the progress keys that other scripts set to 1.
 * Update starts zhixing whenever intMy is 0. zhixing sets intMy to 1 before its first wait, so one
 * blink runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BjLight : MonoBehaviour
{

    public GameObject BjLight01;
    public GameObject BjLight02;
    /// <summary>
    /// Static, so it is shared by every BjLight instance and survives scene reloads until Start
    /// resets it.
    /// </summary>
    public static int intMy = 0;

    // Update is called once per frame
    void Update()
    {
        if (intMy == 0)
        {
            StartCoroutine(zhixing());
        }
    }

    void Start()
    {
        intMy = 0;
      
		// Logs the device identifier at error level so it appears in device logs.
		Debug.LogError (SystemInfo.deviceUniqueIdentifier.ToString ());
		
		// Each key from "001" to "015" is written as 0 only when absent, so a flag already saved
		// as 1 keeps its value across launches.
		if(PlayerPrefs.HasKey("001")){}
		else if(!PlayerPrefs.HasKey("001")){
			PlayerPrefs.SetInt("001", 0);
		}
		if(PlayerPrefs.HasKey("002")){}
		else if(!PlayerPrefs.HasKey("002")){
			PlayerPrefs.SetInt("002", 0);
		}
		if(PlayerPrefs.HasKey("003")){}
		else if(!PlayerPrefs.HasKey("003")){
			PlayerPrefs.SetInt("003", 0);
		}
		if(PlayerPrefs.HasKey("004")){}
		else if(!PlayerPrefs.HasKey("004")){
			PlayerPrefs.SetInt("004", 0);
		}
		if(PlayerPrefs.HasKey("005")){}
		else if(!PlayerPrefs.HasKey("005")){
			PlayerPrefs.SetInt("005", 0);
		}
		if(PlayerPrefs.HasKey("006")){}
		else if(!PlayerPrefs.HasKey("006")){
			PlayerPrefs.SetInt("006", 0);
		}
		if(PlayerPrefs.HasKey("007")){}
		else if(!PlayerPrefs.HasKey("007")){
		PlayerPrefs.SetInt("007", 0);
		}
		if(PlayerPrefs.HasKey("008")){}
		else if(!PlayerPrefs.HasKey("008")){
			PlayerPrefs.SetInt("008", 0);
		}
		if(PlayerPrefs.HasKey("009")){}
		else if(!PlayerPrefs.HasKey("009")){
			PlayerPrefs.SetInt("009", 0);
		}
		if(PlayerPrefs.HasKey("001")){}
		else if(!PlayerPrefs.HasKey("001")){
			PlayerPrefs.SetInt("001", 0);
		}
		if(PlayerPrefs.HasKey("010")){}
		else if(!PlayerPrefs.HasKey("010")){
			PlayerPrefs.SetInt("010", 0);
		}
		if(PlayerPrefs.HasKey("011")){}

		else if(!PlayerPrefs.HasKey("011")){
			PlayerPrefs.SetInt("011", 0);
		}
		if(!PlayerPrefs.HasKey("012")){
			PlayerPrefs.SetInt("012", 0);
		}	
		if(PlayerPrefs.HasKey("013")){}
		else if(!PlayerPrefs.HasKey("013")){
			PlayerPrefs.SetInt("013", 0);
		}
		if(PlayerPrefs.HasKey("014")){}
		else if(!PlayerPrefs.HasKey("014")){
			PlayerPrefs.SetInt("014", 0);
		}
		if(PlayerPrefs.HasKey("015")){}
		else if(!PlayerPrefs.HasKey("015")){
			PlayerPrefs.SetInt("015", 0);
		}
        // Saves the seeded keys to storage.
        PlayerPrefs.Save();
    }


    IEnumerator zhixing()
    {

        // Set before the first yield, inside the StartCoroutine call, so the next frame's Update
        // sees 1 and starts no second blink.
        intMy = 1;
        yield return new WaitForSeconds(0.5f);
        BjLight02.SetActive(true);
        BjLight01.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        BjLight02.SetActive(false);
        BjLight01.SetActive(true);
        // After one second, with light 01 back on, the next Update starts a new cycle.
        intMy = 0;
    }

}
