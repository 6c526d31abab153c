/*
 * Button handlers for the in-level UI. The menu, reload and level-step handlers play the shared
 * click sound through ControllerSound's static instance. Level steps read the chosen pack's JSON
 * from ObscuredPrefs and write the neighbouring entry's Level and Number into the "line" and
 * "number" prefs before reloading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

[RequireComponent(typeof(AudioSource))]
public class ControllerButton : MonoBehaviour
{
    public Sprite[] spriteSound;
    void Start()
    {

    }


    void Update()
    {

    }


    public void btnMenu()
    {
        ControllerSound.controllerSound.Click();
        Application.LoadLevel(1);
        
        // Sets the LoadTutorial flag on the first menu visit; later calls leave it set.
        if (ObscuredPrefs.GetBool("LoadTutorial") == false)
        {
            ObscuredPrefs.SetBool("LoadTutorial", true);
        }
    }


    public void btnReLoadLevel()
    {
        ControllerSound.controllerSound.Click();
        Application.LoadLevel(Application.loadedLevelName);
    }


    public void bntBackLevel()
    {
        ControllerSound.controllerSound.Click();
        string levelPack = ObscuredPrefs.GetString("levelPack" + ObscuredPrefs.GetInt("choosePack").ToString());
            var rootNode = SimpleJSON.JSONNode.Parse(levelPack);
            int i = ObscuredPrefs.GetInt("number");
            // "number" is treated as 1-based: with number 5 the previous entry is index 3 (i-2).
            // On the first level nothing happens.
            if (i > 1)
            {
                int line = rootNode["LevelComplete"][i-2]["Level"].AsInt;
                ObscuredPrefs.SetInt("line", line);

                int number = rootNode["LevelComplete"][i-2]["Number"].AsInt;
                ObscuredPrefs.SetInt("number", number);

                Application.LoadLevel(Application.loadedLevelName);
                }
    }


    public void btnNextLevel()
    {
        ControllerSound.controllerSound.Click();
        string levelPack = ObscuredPrefs.GetString("levelPack" + ObscuredPrefs.GetInt("choosePack").ToString());
            var rootNode = SimpleJSON.JSONNode.Parse(levelPack);
            int i = ObscuredPrefs.GetInt("number");
            Debug.Log("b="+i);
            // Index i is the entry after the current one. It advances only while i is below 200
            // and that entry's LevelType is non-zero.
            if (i<200 && rootNode["LevelComplete"][i]["LevelType"].AsInt !=0)
            {
                int line = rootNode["LevelComplete"][i]["Level"].AsInt;
                ObscuredPrefs.SetInt("line", line);

                int number = rootNode["LevelComplete"][i]["Number"].AsInt;
                ObscuredPrefs.SetInt("number", number);

                Application.LoadLevel(Application.loadedLevelName);
            }
        
    }


    public void btnSound()
    {
        // Toggles global audio pause and stores it as soundMute (1 muted, 0 not). The btnSound
        // image shows spriteSound[1] when muted and spriteSound[0] otherwise.
        if (ObscuredPrefs.GetInt("soundMute") == 0)
        {
            AudioListener.pause = true;
            ObscuredPrefs.SetInt("soundMute", 1);
            GameObject.Find("btnSound").GetComponent<Image>().sprite = spriteSound[1];
        }
        else
        {
            AudioListener.pause = false;
            ObscuredPrefs.SetInt("soundMute", 0);
            GameObject.Find("btnSound").GetComponent<Image>().sprite = spriteSound[0];
        }

    }
}
