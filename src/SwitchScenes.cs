/*
 * Button handlers that load a scene by name or quit the application; TaskOnClick and PrevScene
 * behave identically.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SwitchScenes : MonoBehaviour
{


    public void TaskOnClick(string sceneName) {
		SceneManager.LoadScene(sceneName);
	}


    
    public void CloseApp() {
        Application.Quit();
    }


    public void PrevScene(string sceneName) {
        SceneManager.LoadScene(sceneName);
    }


}
