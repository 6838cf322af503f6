/*
 * Builds the level-select grid once at start. For each of 16 child buttons it reads the saved star
 * count, adds that many star textures and keeps a running star total. When the total reaches the
 * level's threshold it swaps in the unlocked texture. It also loads the saved life count,
 * defaulting to 3. Update then shows the eight buttons of the page chosen by
 * GameEventManager.firstPage.
 */
using UnityEngine;

public class LevelTouchSelection : MonoBehaviour
{
    public Texture[] levelTex;
    GameObject ratingPrefab;
    public string curentstate = string.Empty;
    float customWidth = 800f;
	float customHeight = 480f;
    
    string kl;
    System.DateTime k;
    string todaydate;
    string comparedate;
    bool aleredayrated;
    static int selectedProfile = 0;
    int levelsUnlocked=0;
    void Start()
    {
		GameEventManager.firstPage=true;

		levelsUnlocked = 0;
        GameEventManager.totalnoStars = 0;
        customWidth = 800f;
		customHeight = 480f;
        GameEventManager.levelsPlayed = PlayerPrefs.GetInt("levelsPlayed");
		
		
		// Cumulative stars needed for each level, where index 0 is level 1 and needs none.
		float[] levelReq = {
			0,
			2,
			4,
			7,
			9,
			11,
			14,
			16,
			18,
			21,
			23,
			25,
			28,
			31,
			34,
			36
		};
		if(PlayerPrefs.HasKey("Lifes")){
			GameEventManager.noLifes = PlayerPrefs.GetInt("Lifes");
		}
		else{
			PlayerPrefs.SetInt("Lifes",3);
			GameEventManager.noLifes = PlayerPrefs.GetInt("Lifes");
		}
        for (int i = 1; i <= 16; i++)
        {
            string texname = transform.GetChild(i - 1).transform.guiTexture.texture.name; 
            string[] splitStr = texname.Split('_');
            // Keys are Level_0 followed by the number, so level 12 reads Level_012.
            int stars = PlayerPrefs.GetInt("Level_0" + i);
            print(stars + "<<====>>" + i);
            GameEventManager.totalnoStars += stars;
            float xspac1 = 23.42f;
            float xspac2 = 51.0f;
            float xPos = 0;
            float[] starX = { -211.9f, -104.25f, -211.9f, -104.25f, 53.4f, 160.4f, 53.4f, 160.4f, -211.9f, -104.25f, -211.9f, -104.25f, 53.4f, 160.4f, 53.4f, 160.4f };
            float[] starY = { 29f, 29f, -99.6f, -99.6f, 29f, 29f, -99.6f, -99.6f, 29f, 29f, -99.6f, -99.6f, 29f, 29f, -99.6f, -99.6f };

            for (int j = 0; j < stars; j++)
            {

                string starName = "star" + (j + 1);
                GameObject star = new GameObject(starName);
                star.transform.position = new Vector3(0, 0, 2);
                star.transform.parent = transform.GetChild(i - 1).transform;
                star.AddComponent<GUITexture>();
                star.guiTexture.texture = Resources.Load("textures/ppg_sel_menu_star") as Texture2D;
                star.guiTexture.pixelInset = new Rect(-15f, -14.33f, 30f, 28.77f);
                star.AddComponent<GUIPositionScale>();
                // Each star sits at the button's base position plus xPos, which changes after each
                // star is placed, so stars 1, 2 and 3 land at offsets 0, 23.42 and 51.
                star.GetComponent<GUIPositionScale>().posX = starX[i - 1] + xPos;
                star.GetComponent<GUIPositionScale>().posY = starY[i - 1];
                if (j == 0)
                {
                    xPos = xspac1;
                }
                if (j == 1)
                {
                    xPos = xspac2;
                }
            }
			
			// The running total already includes this level's own stars. Levels 1 to 15 unlock on
			// the threshold alone, while level 16 unlocks only through the second branch, when it
			// comes right after levelsPlayed.
			if(i<16 && levelReq[i-1]<=GameEventManager.totalnoStars){
			print("levelsplayed     "+GameEventManager.levelsPlayed);
				levelsUnlocked++;
				// The new name keeps the first three underscore parts and ends in _level_ plus the
				// number, which LevelSelection parses to pick the level to load.
				Texture2D unlockedTex = Resources.Load("textures/" + splitStr[0] + "_" + splitStr[1] + "_"+splitStr[2]+"_level_" + i) as Texture2D;
				transform.GetChild(i-1).transform.guiTexture.texture =  unlockedTex;
				
			}else if(i==GameEventManager.levelsPlayed+1 && levelReq[i-1]<=GameEventManager.totalnoStars){
				levelsUnlocked++;
				Texture2D unlockedTex = Resources.Load("textures/" + splitStr[0] + "_" + splitStr[1] + "_"+splitStr[2]+"_level_" + i) as Texture2D;
				transform.GetChild(i-1).transform.guiTexture.texture =  unlockedTex;
			}
		}
		// Hides the first child of buttons 2 through levelsUnlocked, so with three unlocked it
		// touches children 1 and 2; errors such as a missing child are swallowed.
		for(int i=1;i<=(levelsUnlocked-1);i++){
			try{
			transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
			}catch{
			}
		}
    }
    void Update()
    {
		if(GameEventManager.firstPage){
			for(int i=0;i<8;i++){
			transform.GetChild(i).gameObject.SetActive(true);
			}
		}else{
			for(int i=8;i<=15;i++){
			transform.GetChild(i).gameObject.SetActive(true);
			}
		}
       
        
    }

    public void delete()
    {
    }

    public void rating()
    {
    }

}
