using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SwitchScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Binds the first active object named "Button".
        GameObject.Find("Button").GetComponent<Button>().onClick.AddListener(switchScene);
	}

    public void switchScene()
    {
        // Index 1 in the build settings.
        SceneManager.LoadScene(1);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
