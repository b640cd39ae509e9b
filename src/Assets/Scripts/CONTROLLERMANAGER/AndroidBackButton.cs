/*
 * Maps the Escape key, which Android's back button sends, to a click on the attached UI Button, or
 * on the main menu to a quit confirmation message.
 */
using UnityEngine;

public class AndroidBackButton : MonoBehaviour {

    public bool isMainMenu;
    void Start () {
	    
	}
	

    void LateUpdate () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isMainMenu)
                GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            else
            {
                Message.instance.ShowResultMessage("Are you sure you want to quit?", MessageboxCase.ExitGame);
            }
        }
	}
}
