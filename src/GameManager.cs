/*
 * Builds and runs one puzzle board of tiles whose openings depend on a type and an index. Start
 * loads a level description through the shared InstanceManager, and CreateMap places a bordered
 * tile in every grid cell. The tile whose name starts with "P" becomes the light source. Light
 * spreads breadth-first through tiles whose openings face each other: the yellow and blue tags
 * hold the lit state, and lightQueue holds the frontier. Update drains one frontier layer per
 * frame and repaints the board once the queue is empty. CheckWin treats a scene with no
 * blue-tagged objects as solved, then scores stars, updates the saved level-pack JSON and shows
 * the win popup, while a tutorial flag in ObscuredPrefs swaps in fixed level data, preset
 * rotations and a pointing hand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so every GameManager shares one InstanceManager and it persists across scene loads;
    /// Awake creates it only when none exists yet.
    /// </summary>
    public static InstanceManager instanceManager;
    public GameObject abcd;
    public GameObject PopupWin;
	public Transform LeftPoint, RightPoint;
    public Sprite[] lstSpriteBlue, lstSpriteYellow;
    public Sprite[] lstSpriteHomeGround, lstSpriteHomeBlue, lstSpriteHomeYellow;
    public TextMesh txtMest;
    public Image[] lstStar;
    public Sprite starSprite;
    /// <summary>
    /// x and y hold the grid row and column of the light source, set by getSprite and used by
    /// CreateMap's first CheckLight; countMovesRequired is the move count that getStar scores.
    /// </summary>
    public int x, y, countMovesRequired;
    public bool isWin = false;
    private int star;
    /// <summary>
    /// Indexed [row, column]; the first dimension is sized by the map width and the second by its
    /// height, matching CreateMatrixObject and the bounds tests in CheckLight.
    /// </summary>
    public GameObject[,] lstGameObject;
    /// <summary>
    /// Fixed at 5x5; CreateMap writes tutorial rotations into it cell by cell, so it only fits
    /// boards of that size or smaller.
    /// </summary>
    public int[,] lstIndex = new int[5, 5];
    /// <summary>
    /// Frontier of tiles found connected to a lit tile but not yet processed; CheckLight fills it
    /// and SpreadLight drains it.
    /// </summary>
    Queue lightQueue = new Queue();
    /// <summary>
    /// Set by SpreadLight once it has processed a tile since the last repaint; SetColor clears it,
    /// so the colours are applied once per completed spread.
    /// </summary>
    public bool check;
    /// <summary>
    /// One tutorial rotation per cell in row-major order, 25 entries for a 5x5 board, picked by
    /// CreateMap's running index.
    /// </summary>
    int[] tutorialRotations = new int[] {1, 1, 1, 1, 2, 1, 1, 1, 2, 0, 0, 2, 0, 0, 0, 1, 2, 0, 0, 2, 1, 3, 0, 0, 0,};
    void Awake() {
        if (instanceManager == null)
        {
            instanceManager = new InstanceManager();
        }
    }
    // Use this for initialization
    void Start()
    {
        // A false LoadTutorial flag sends play to the tutorial board instead of the saved level.
        if (!ObscuredPrefs.GetBool("LoadTutorial"))
        {
            LoadTutorial();
            return;
        }
        // Stretches abcd to the screen width, then copies its x scale into y so the sprite keeps
        // its aspect ratio.
        ResizeSpriteObject(abcd, true, false);
        abcd.transform.localScale = new Vector3(abcd.transform.localScale.x, abcd.transform.localScale.x);
        // level picks the Resources file and line picks the entry in its Level array; number is
        // only displayed here and is later used for the rate prompt and the level-pack update.
        int line = ObscuredPrefs.GetInt("line");
        int level = ObscuredPrefs.GetInt("level");
        int numberLevel = ObscuredPrefs.GetInt("number");
        Debug.Log("number="+numberLevel);
        txtMest.text = numberLevel.ToString();
        instanceManager.LoadData(level, line);
        lstGameObject = instanceManager.CreateMatrixObject();
        // Width is passed as the row count and height as the column count, so rows run top to
        // bottom and columns left to right on screen.
        CreateMap(instanceManager.lstMapModel[0].width, instanceManager.lstMapModel[0].height);
        PopupWin.SetActive(false);
        int countRate = ObscuredPrefs.GetInt("countRate");
        // From the fourth level on, while CallRate is still 0, the rate counter advances; a count
        // of 1 or any multiple of 7 opens the rate dialog, and only the other counts are written
        // back to prefs.
        if (numberLevel > 3 && ObscuredPrefs.GetInt("CallRate") == 0)
        {
            countRate++;
            if (countRate % 7 == 0 || countRate == 1)
            {
                RatePopUp rate = FindObjectOfType<RatePopUp>();
                rate.RateApp();
            }
            else
            {
                ObscuredPrefs.SetInt("countRate", countRate);
            }
        }
    }
    void CreateMap(int row, int col)
    {
		// Cell size is the LeftPoint–RightPoint distance split into row equal parts; for example,
		// points 6 units apart with 4 rows give 1.5-unit cells.
		float distance = Vector3.Distance (LeftPoint.position, RightPoint.position);
		distance /= row;
		float center = 0.5f * distance;
		// Moves LeftPoint half a cell right and down so it marks the centre of cell [0,0]; the
		// transform itself changes, so each further call shifts it again.
		LeftPoint.position = new Vector3 (LeftPoint.position.x + center, LeftPoint.position.y - center);
        // index counts cells in the same row-major order as k and selects each cell's tutorial
        // rotation.
        int index = -1;
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < col; j++)
            {
                index++;
                // The four branches differ only in where the border goes: the first cell sits at
                // LeftPoint, the rest of row 0 one cell right of the left neighbour, the rest of
                // column 0 one cell below the upper neighbour, and inner cells take x from the
                // left neighbour and y from the upper one.
                if (i == 0 && j == 0)
                {
					GameObject objBorder = Resources.Load ("Prefabs/Boder1", typeof(GameObject)) as GameObject;
					objBorder = Instantiate (objBorder, LeftPoint.position, Quaternion.identity);
					objBorder.transform.localScale = new Vector3 (distance, distance, distance);
                    lstGameObject[i, j] = Resources.Load("Prefabs/Home1", typeof(GameObject)) as GameObject;
					// The tile sits at z -2, in front of its border, and is parented to the border
					// so the two move together.
					lstGameObject [i, j] = Instantiate (lstGameObject [i, j], new Vector3 (LeftPoint.position.x, LeftPoint.position.y, -2), Quaternion.identity);
                    lstGameObject[i, j].transform.localScale = new Vector3(distance, distance, distance);
					lstGameObject [i, j].transform.parent = objBorder.transform;
                    // Every tile starts blue (unlit); getSprite retags the source tile yellow.
                    lstGameObject[i, j].tag = "blue";
					lstGameObject[i, j].AddComponent<ScriptsObject>();
					lstGameObject[i, j].AddComponent<BoxCollider2D>();
                    // k maps the cell into GridData's row-major order; with col 4, cell [2,1]
                    // gives k 9.
                    int k = col * i + j;
                    string name = instanceManager.GridData[k];
                    getSprite(name, i, j, k, distance);
                    if (!ObscuredPrefs.GetBool("LoadTutorial"))
                    {
                        lstIndex[i, j] = tutorialRotations[index];
                    }
                }
                else if (i == 0 && j != 0)
                {
					Vector3 objPosition = new Vector3 (lstGameObject [i, j-1].transform.position.x + distance, LeftPoint.position.y);
					GameObject objBorder = Resources.Load ("Prefabs/Boder1", typeof(GameObject)) as GameObject;
					objBorder = Instantiate (objBorder, objPosition, Quaternion.identity);
					objBorder.transform.localScale = new Vector3 (distance, distance, distance);
                    lstGameObject[i, j] = Resources.Load("Prefabs/Home1", typeof(GameObject)) as GameObject;
					lstGameObject [i, j] = Instantiate (lstGameObject [i, j], new Vector3 (objBorder.transform.position.x, objBorder.transform.position.y, -2), Quaternion.identity);
                    lstGameObject[i, j].transform.localScale = new Vector3(distance, distance, distance);
					lstGameObject [i, j].transform.parent = objBorder.transform;
                    lstGameObject[i, j].tag = "blue";
					lstGameObject[i, j].AddComponent<ScriptsObject>();
					lstGameObject[i, j].AddComponent<BoxCollider2D>();
                    int k = col * i + j;
                    string name = instanceManager.GridData[k];
                    getSprite(name, i, j, k, distance);
                    if (!ObscuredPrefs.GetBool("LoadTutorial"))
                    {
                        lstIndex[i, j] = tutorialRotations[index];
                    }
                }

                else if (j == 0 && i != 0)
                {
					Vector3 objPosition = new Vector3 (LeftPoint.position.x, lstGameObject[i-1, j].transform.position.y - distance);
					GameObject objBorder = Resources.Load ("Prefabs/Boder1", typeof(GameObject)) as GameObject;
					objBorder = Instantiate (objBorder, objPosition, Quaternion.identity);
					objBorder.transform.localScale = new Vector3 (distance, distance, distance);
                    lstGameObject[i, j] = Resources.Load("Prefabs/Home1", typeof(GameObject)) as GameObject;
					lstGameObject [i, j] = Instantiate (lstGameObject [i, j], new Vector3 (objBorder.transform.position.x, objBorder.transform.position.y, -2), Quaternion.identity);
                    lstGameObject[i, j].transform.localScale = new Vector3(distance, distance, distance);
					lstGameObject [i, j].transform.parent = objBorder.transform;
					lstGameObject[i, j].tag = "blue";
					lstGameObject[i, j].AddComponent<ScriptsObject>();
					lstGameObject[i, j].AddComponent<BoxCollider2D>();
                    int k = col * i + j;
                    string name = instanceManager.GridData[k];
                    getSprite(name, i, j, k, distance);
                    if (!ObscuredPrefs.GetBool("LoadTutorial"))
                    {
                        lstIndex[i, j] = tutorialRotations[index];
                    }
                }
                else
                {
					Vector3 objPosition = new Vector3 (lstGameObject [i, j-1].transform.position.x + distance, lstGameObject[i-1, j].transform.position.y - distance);
					GameObject objBorder = Resources.Load ("Prefabs/Boder1", typeof(GameObject)) as GameObject;
					objBorder = Instantiate (objBorder, objPosition, Quaternion.identity);
					objBorder.transform.localScale = new Vector3 (distance, distance, distance);
                    lstGameObject[i, j] = Resources.Load("Prefabs/Home1", typeof(GameObject)) as GameObject;
					lstGameObject [i, j] = Instantiate (lstGameObject [i, j], new Vector3 (objBorder.transform.position.x, objBorder.transform.position.y, -2), Quaternion.identity);
                    lstGameObject[i, j].transform.localScale = new Vector3(distance, distance, distance);
					lstGameObject [i, j].transform.parent = objBorder.transform;
					lstGameObject[i, j].tag = "blue";
					lstGameObject[i, j].AddComponent<ScriptsObject>();
					lstGameObject[i, j].AddComponent<BoxCollider2D>();
                    int k = col * i + j;
                    string name = instanceManager.GridData[k];
                    getSprite(name, i, j, k, distance);
                    if (!ObscuredPrefs.GetBool("LoadTutorial"))
                    {
                        lstIndex[i, j] = tutorialRotations[index];
                    }
                }
				// Each tile stores its own grid position, so SpreadLight can turn a dequeued
				// object back into coordinates for CheckLight.
				lstGameObject[i, j].GetComponent<ScriptsObject>().indexX = i;
				lstGameObject[i, j].GetComponent<ScriptsObject>().indexY = j;
            }
        }
        // In the tutorial a hand appears over cell [0,0] at z -5, in front of the tiles, and every
        // collider except that cell's is disabled, so only that tile can be hit.
        if (!ObscuredPrefs.GetBool("LoadTutorial"))
        {
            GameObject hand = Resources.Load("Prefabs/hand", typeof(GameObject)) as GameObject;
            Vector3 pos = new Vector3(lstGameObject[0, 0].transform.position.x, lstGameObject[0, 0].transform.position.y, -5);
            hand = Instantiate(hand, pos, Quaternion.identity);
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    lstGameObject[i, j].GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            lstGameObject[0, 0].GetComponent<BoxCollider2D>().enabled = true;
        }
        // Lights the source tile and queues its connected neighbours, and Update's SpreadLight
        // continues from there; if no name starts with "P", x and y keep their earlier values.
        CheckLight(x, y);
    }

    /// <summary>
    /// Names the tile after its grid string and hands that string to ScriptsObject; a name starting
    /// with "P" also records this cell as the source and tags it yellow. Substring(0, 1) needs a
    /// non-empty name, and parameter a is not read.
    /// </summary>
    void getSprite(string name, int i, int j, int a, float distance)
    {
        lstGameObject[i, j].name = name;
        if (name.Substring(0, 1) == "P")
        {
            x = i;
            y = j;
            lstGameObject[i, j].tag = "yellow";
			lstGameObject[i, j].GetComponent<ScriptsObject>().getSprite(name, lstGameObject[i, j].transform.position, distance);
        }
        else
        {
			lstGameObject[i, j].GetComponent<ScriptsObject>().getSprite(name, lstGameObject[i, j].transform.position, distance);
        }
    }

    /// <summary>
    /// Acts on a tile only while it is unlit: it tags the tile yellow, then tags yellow every
    /// in-bounds neighbour whose facing opening matches and queues it unless it is already queued
    /// or lit. Slot 0 points to row x-1, 2 to row x+1, 3 to column y-1 and 1 to column y+1, so a
    /// link needs slot 0 here with slot 2 there, or slot 1 with slot 3.
    /// </summary>
    public void CheckLight(int x, int y)
    {
        if (!lstGameObject[x, y].GetComponent<ScriptsObject>().hasLight)
        {
            lstGameObject[x, y].tag = "yellow";
            int[] path = getArray(x, y);
            // The bounds test sits before getArray, so no cell outside the grid is read.
            if (path[0] == 1 && x - 1 > -1)
            {
                int[] path2 = getArray(x - 1, y);
                if (path[0] == 1 && path2[2] == 1)
                {
                    GameObject obj = lstGameObject[x - 1, y];
                    if (!lightQueue.Contains(obj) && !obj.GetComponent<ScriptsObject>().hasLight)
                        lightQueue.Enqueue(obj);
                    obj.tag = "yellow";
                }
            }
            // Row bounds use the map width and column bounds use its height, the same sizes as
            // lstGameObject's two dimensions.
            if (path[2] == 1 && x + 1 < instanceManager.lstMapModel[0].width)
            {
                int[] path2 = getArray(x + 1, y);
                if (path[2] == 1 && path2[0] == 1)
                {
                    GameObject obj = lstGameObject[x + 1, y];
                    if (!lightQueue.Contains(obj) && !obj.GetComponent<ScriptsObject>().hasLight)
                        lightQueue.Enqueue(obj);
                    obj.tag = "yellow";
                }
            }
            if (path[3] == 1 && y - 1 > -1)
            {
                int[] path2 = getArray(x, y - 1);
                if (path[3] == 1 && path2[1] == 1)
                {
                    GameObject obj = lstGameObject[x, y - 1];
                    if (!lightQueue.Contains(obj) && !obj.GetComponent<ScriptsObject>().hasLight)
                        lightQueue.Enqueue(obj);
                    obj.tag = "yellow";
                }
            }
            if (path[1] == 1 && y + 1 < instanceManager.lstMapModel[0].height)
            {
                int[] path2 = getArray(x, y + 1);
                if (path[1] == 1 && path2[3] == 1)
                {
                    GameObject obj = lstGameObject[x, y + 1];
                    if (!lightQueue.Contains(obj) && !obj.GetComponent<ScriptsObject>().hasLight)
                        lightQueue.Enqueue(obj);
                    obj.tag = "yellow";
                }
            }
            // Setting hasLight last makes any repeat call for this tile a no-op, which stops the
            // spread from circling around loops in the board.
            lstGameObject[x, y].GetComponent<ScriptsObject>().hasLight = true;
        }
    }
    /// <summary>
    /// Pushes the tag state to the visuals: yellow tiles get SetUpColor(1) and all others get
    /// SetUpColor(0).
    /// </summary>
    void SetColor()
    {
        for (int i = 0; i < instanceManager.lstMapModel[0].width; i++)
        {
            for (int j = 0; j < instanceManager.lstMapModel[0].height; j++)
            {
                if (lstGameObject[i, j].tag == "yellow")
                {
                    lstGameObject[i, j].GetComponent<ScriptsObject>().SetUpColor(1);
                }
                else
                {
                    lstGameObject[i, j].GetComponent<ScriptsObject>().SetUpColor(0);
                }
            }
        }
        check = false;
    }
    /// <summary>
    /// Returns the open sides as four 0/1 slots (0 up, 1 right, 2 down, 3 left on screen). Type 0
    /// opens slot index; type 1 opens slots index and index+1 mod 4; type 2 is vertical for an even
    /// index and horizontal for an odd one; type 3 opens all slots except index+3 mod 4. Any other
    /// type or index returns null.
    /// </summary>
    public int[] getArray(int i, int j)
    {
        int[] path = null;
        int index = lstGameObject[i, j].GetComponent<ScriptsObject>().index;
        int type = lstGameObject[i, j].GetComponent<ScriptsObject>().type;
        switch (type)
        {
            case 0:
                if (index == 0)
                {
                    path = new[] { 1, 0, 0, 0 };
                }
                if (index == 1)
                {
                    path = new[] { 0, 1, 0, 0 };
                }
                if (index == 2)
                {
                    path = new[] { 0, 0, 1, 0 };
                }
                if (index == 3)
                {
                    path = new[] { 0, 0, 0, 1 };
                }
                break;
            case 1:
                if (index == 0)
                {
                    path = new[] { 1, 1, 0, 0 };
                }
                if (index == 1)
                {
                    path = new[] { 0, 1, 1, 0 };
                }
                if (index == 2)
                {
                    path = new[] { 0, 0, 1, 1 };
                }
                if (index == 3)
                {
                    path = new[] { 1, 0, 0, 1 };
                }
                break;
            case 2:
                if (index == 0)
                {
                    path = new[] { 1, 0, 1, 0 };
                }
                if (index == 1)
                {
                    path = new[] { 0, 1, 0, 1 };
                }
                if (index == 2)
                {
                    path = new[] { 1, 0, 1, 0 };
                }
                if (index == 3)
                {
                    path = new[] { 0, 1, 0, 1 };
                }
                break;
            case 3:
                if (index == 0)
                {
                    path = new[] { 1, 1, 1, 0 };
                }
                if (index == 1)
                {
                    path = new[] { 0, 1, 1, 1 };
                }
                if (index == 2)
                {
                    path = new[] { 1, 0, 1, 1 };
                }
                if (index == 3)
                {
                    path = new[] { 1, 1, 0, 1 };
                }
                break;
            default:
                break;
        }
        return path;
    }
    /// <summary>
    /// Marks every tile unlit and blue without touching the visuals or lightQueue; only a new
    /// CheckLight from the source lights the board again.
    /// </summary>
    public void ResetColor()
    {
        for (int i = 0; i < instanceManager.lstMapModel[0].width; i++)
        {
            for (int j = 0; j < instanceManager.lstMapModel[0].height; j++)
            {
                lstGameObject[i, j].GetComponent<ScriptsObject>().hasLight = false;
                lstGameObject[i, j].tag = "blue";
            }
        }
    }
    /// <summary>
    /// Processes only the tiles that were queued when the call started, so each frame advances the
    /// light by one ring and tiles queued during this pass wait for the next call. Once the queue
    /// is empty after some work, SetColor repaints.
    /// </summary>
    public void SpreadLight()
    {
        int n = lightQueue.Count;
        while (n > 0)
        {
            GameObject go = lightQueue.Dequeue() as GameObject;
			CheckLight(go.GetComponent<ScriptsObject>().indexX, go.GetComponent<ScriptsObject>().indexY);
            n--;
            check = true;
        }
        if (lightQueue.Count <= 0 && check)
        {
          SetColor();
        }
    }
    void Update()
    {
        // Escape goes back to the level chooser scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("GameChooseLevel");
        }
        SpreadLight();
    }

    /// <summary>
    /// After waiting time seconds, the win test uses FindGameObjectsWithTag, which searches the
    /// whole scene and not only lstGameObject, so any active blue-tagged object blocks the win.
    /// </summary>
    public IEnumerator CheckWin(float time)
    {
        yield return new WaitForSeconds(time);
        GameObject[] blueObj = GameObject.FindGameObjectsWithTag("blue");
        if (blueObj.Length <= 0)
        {
            // InstanceManager.LoadData stored movesRequired for this level.
            int movesRequired = ObscuredPrefs.GetInt("movesRequired");
            getStar(countMovesRequired, movesRequired);
            isWin = true;
            // The chosen pack is stored as a JSON string in prefs; it is parsed, edited and
            // written back under the same key.
            string levelPack = ObscuredPrefs.GetString("levelPack" + ObscuredPrefs.GetInt("choosePack").ToString());
            JSONNode template = JSONNode.Parse(levelPack);
            int numberLevel = ObscuredPrefs.GetInt("number");
            // When the entry at position number has LevelType 0, the entry before it becomes 2 and
            // this one becomes 1; with number 5, entries 4 and 5 change. Any other LevelType
            // writes the pack back unchanged.
            if (template["LevelComplete"][numberLevel]["LevelType"].AsInt == 0)
            {
                template["LevelComplete"][numberLevel - 1]["LevelType"].AsInt = 2;
                template["LevelComplete"][numberLevel]["LevelType"].AsInt = 1;
            }
            string levelPackChange = template.ToString();
            ObscuredPrefs.SetString("levelPack" + ObscuredPrefs.GetInt("choosePack").ToString(), levelPackChange);
			StartCoroutine (ShowPopUp ());
            if (numberLevel == 200)
            {
                int a1 = ObscuredPrefs.GetInt("unlockPack" + ObscuredPrefs.GetInt("choosePack").ToString());
                if (a1 < 5) {
                    string data = "unlockPack" + (a1 + 1).ToString();
                    ObscuredPrefs.GetInt(data, 1);
                }
            }
        }
    }

	/// <summary>
	/// One second later, outside the tutorial only, shows the win popup and a full-screen ad; a
	/// tutorial win shows nothing here.
	/// </summary>
	IEnumerator ShowPopUp()
	{
		yield return new WaitForSeconds (1f);
		if (ObscuredPrefs.GetBool ("LoadTutorial")) {
			PopupWin.SetActive (true);
			ControllerAds ads = FindObjectOfType<ControllerAds> ();
			ads.ShowFullAds ();
			ads.CallFullAds ();
		}
	}
    public void ResizeSpriteObject(GameObject obj, bool followWidth, bool followHeight)
    {
        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
        if (sr == null)
            return;
        // Resetting to 1 first means any axis not stretched below ends at scale 1; with both flags
        // false the object is just reset.
        obj.transform.localScale = new Vector3(1, 1, 1);
        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;
        float worldScreenHeight = Camera.main.orthographicSize * 2;
        // World width is world height times the screen aspect; orthographic size 5 on a 1080x1920
        // screen gives 10 by 5.625 units, so a sprite 2.5 units wide gets x scale 2.25.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
        if (followWidth && followHeight)
        {
            Vector3 tempScale = obj.transform.localScale;
            tempScale.x = worldScreenWidth / width;
            obj.transform.localScale = tempScale;
            Vector3 temp = obj.transform.localScale;
            temp.y = worldScreenHeight / height;
            obj.transform.localScale = temp;
        }
        else
        {
            if (followHeight && !followWidth)
            {
                Vector3 temp = obj.transform.localScale;
                temp.y = worldScreenHeight / height;
                obj.transform.localScale = temp;
            }
            else
            {
                if (followWidth && !followHeight)
                {
                    Vector3 temp = obj.transform.localScale;
                    temp.x = worldScreenWidth / width;
                    obj.transform.localScale = temp;
                }
            }
        }
    }
    /// <summary>
    /// Stars drop as the count crosses multiples of movesRequired: with movesRequired 10, counts of
    /// 9, 15, 25 and 30 give 3, 2, 1 and 0 stars, and a movesRequired of 0 gives 0 for any
    /// non-negative count. Only the first star images get starSprite, so lstStar needs three
    /// entries for a 3-star result.
    /// </summary>
    void getStar(int countMovesRequired, int movesRequired)
    {
        if (countMovesRequired < movesRequired)
        {
            star = 3;
        }
        else if (countMovesRequired >= movesRequired && countMovesRequired < movesRequired * 2)
        {
            star = 2;
        }
        else if (countMovesRequired >= movesRequired * 2 && countMovesRequired < movesRequired * 3)
        {
            star = 1;
        }
        else if (countMovesRequired >= movesRequired * 3)
        {
            star = 0;
        }
        for (int i = 0; i < star; i++)
        {
            lstStar[i].sprite = starSprite;
        }
    }
    private void LoadTutorial()
    {
        ResizeSpriteObject(abcd, true, false);
        abcd.transform.localScale = new Vector3(abcd.transform.localScale.x, abcd.transform.localScale.x);
        int line = 1;
        int level = 1;
        int numberLevel = 1;
        txtMest.text = numberLevel.ToString();
        instanceManager.LoadData(level, line);
        lstGameObject = instanceManager.CreateMatrixObject();
        CreateMap(instanceManager.lstMapModel[0].width, instanceManager.lstMapModel[0].height);
        PopupWin.SetActive(false);
    }
}
