/*
 * Lets a player type a number into an input field and stores it as BikeManager's pickup value.
 */
using UnityEngine;

public class InputFromUser : MonoBehaviour {

    public UnityEngine.UI.InputField mainInputField;

	// Use this for initialization
	void Start () {
        mainInputField.text = "Enter pickup Value...";
		
	}
	
    public void EnterInput()
    {
        try
        {
            // Unparsable text is only logged and leaves the previous value unchanged.
            BikeManager.myScript.mf_pickupValue = float.Parse(mainInputField.text);
            Debug.Log("The mf_pickValue: " + BikeManager.myScript.mf_pickupValue);
        }
        catch 
        {
            Debug.Log("This is an error");
        }

    }
}
