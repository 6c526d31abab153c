/*
 * Builds the level select screen on start. It creates a grid of 200 buttons from the chosen pack's
 * JSON stored in ObscuredPrefs, labels them 1 to 200, and styles each one by its LevelType. A
 * click shows a loading popup and plays the click sound. One second later it stores the entry's
 * Level and Number as "line" and "number" and loads GamePlay. Escape or the back button returns to
 * scene 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SimpleJSON;
using CodeStage.AntiCheat.ObscuredTypes;
public class ControllerLevelPacks : MonoBehaviour {

    private List<int> lstLevel = new List<int>();
    /// <summary>
    /// Only its dimensions are read, giving 40 x 5 = 200 buttons.
    /// </summary>
    private GameObject[,] lstButtonLevel = new GameObject[40, 5];
	public GridLayoutGroup GridLevel;

    public GameObject ListLevelBinding;
    public GameObject btnLevel;
    public List<Sprite> lstSprite;
	public Sprite[] spriteLock;

     

	// Use this for initialization
	void Start () {
        BindingListLevel();



	}


	void OpenLevel(string name , int number)
	{
        GameObject popupLoading = Resources.Load("Prefabs/PopupLoading", typeof(GameObject)) as GameObject;
        popupLoading = Instantiate(popupLoading);

        StartCoroutine (ShowPopupLoading(name , number));
        ControllerSound.controllerSound.Click();
    }


	IEnumerator ShowPopupLoading(string name , int number)
	{
		yield return new WaitForSeconds (1f);
		// The button name holds the entry's Level as text, so it parses back to that value.
		int level = int.Parse (name);
		ObscuredPrefs.SetInt ("line" , level);
        ObscuredPrefs.SetInt("number" , number);
        Application.LoadLevel("GamePlay");

	}



    public void BindingListLevel()
    {
        int count = 0;

        int choosePack = ObscuredPrefs.GetInt("choosePack");
        string levelPack = ObscuredPrefs.GetString("levelPack" + choosePack.ToString());
        var rootNode = JSON.Parse(levelPack);
       


        

        for (int i = 0; i < lstButtonLevel.GetLength(0); i++)
        {
            for (int j = 0; j < lstButtonLevel.GetLength(1); j++)
            {
                GameObject obj = Instantiate(btnLevel, new Vector3(0,  0  ), Quaternion.identity);
                obj.transform.parent = GridLevel.transform;
                obj.transform.localScale = new Vector3(1.2f, 1.2f);
                Text txtLevel = obj.GetComponentInChildren<Text>();
                count++;
                txtLevel.text = count.ToString();

                Button btn = obj.GetComponentInChildren<Button>();
                // Entry count-1 matches the 1-based label, so label 1 reads entry 0.
                btn.name = rootNode["LevelComplete"][count - 1]["Level"].AsInt.ToString();

				// Declared inside the loop so each click listener captures its own Number and
				// button.
				int Number = rootNode["LevelComplete"][count-1]["Number"].AsInt;
                btn.onClick.AddListener(() => {
                    OpenLevel(btn.name, Number);
                });


                int level = rootNode["LevelComplete"][count - 1]["LevelType"].AsInt;
                Image[] images = btn.GetComponentsInChildren<Image>();
                // Type 0 uses sprite 0. Type 1 uses sprite 1 and puts spriteLock[1] on images[1],
                // the first child Image after the button's own. Type 2 uses sprite 2 and hides
                // images[1].
                switch (level)
                {

                    case 0:
                        btn.GetComponent<Image>().sprite = lstSprite[0];

                        break;

                    case 1:
                        btn.enabled = true;
                        btn.GetComponent<Image>().sprite = lstSprite[1];
                        images[1].sprite = spriteLock[1];

                        break;

                    case 2:
                        btn.enabled = true;
                        btn.GetComponent<Image>().sprite = lstSprite[2];
                        images[1].enabled = false;

                        break;

                    default:
                        break;

                }


            }
        }
        

       
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
	}
    public void btnBack()
    {
        Application.LoadLevel(0);
        ControllerSound.controllerSound.Click();


    }

  
}
