using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;
using Random = System.Random;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class GameManagerScript : MonoBehaviour {

    public Transform black_square;
    public Transform blue_square;
    public Transform yellow_square;
    public Transform red_square;
    public Transform green_square;
    public Transform purple_square;
    public Transform flick;
    public Transform flick_two_side;
    public Transform heart_1;
    public Transform heart_2;
    public Transform heart_3;
    public Transform topWall;
    public Transform heart_square;

    private double timeDiffObjects = 1.5;
    private double minTimeDiffObjects = 0.8;

    private DateTime previousObjectTime;


    private double timeDiffHalos = 0.2;

    private DateTime previousHaloTime;

    private ArrayList squaresForRandom = new ArrayList();

    private DateTime previousPurpleTime;

    private DateTime endTime;

    private TimeSpan diffForPause;
    private TimeSpan diffForPurple;

    public float sceneObjectSpeed;

    private int addedSquareCount = 0;
    private static int ONE_BOX = 0, TWO_BOX = 1, SMALL_BOX = 2, DOUBLE_SCORE = 3, ADD_HEART = 4;
    

    private float minIntensity = 0f, maxIntensity = 2f, pulseSpeed = 9f;

    private float staticDeltaTime = 0.016f;

    private float maxSpeed = -0.2f;

    private List<int> stages = new List<int>();

    private String leftOrRight = "left";

    private float currentIntensity;
    private bool incLightInten = false;
    private bool doubleTextFade = true;

    public GameObject endPanel;
    public GameObject pausePanel;
    public GameObject greenText;
    public GameObject redText;
    public GameObject blueText;
    public GameObject yelBlaText;
    public GameObject purpleText;
    public GameObject doublePointText;
    public GameObject redHeartText;
    public GameObject touchScript;

    private int rightCount = 3;

    private Vector2 prevSpeed;

    public float MULTIPLIER = 1f;

    private Text scoreText;

    private bool greenIns = false, redIns = false, yelBlackIns = false, blueIns = false, purpleIns = false, redHeartIns = false;

    private int topWallScore = 0;

    public Sprite resumeImage, pauseImage;

    public Camera camera;

    float wallDist = 2.8f;

    Boolean addObjectsRunning, moveSetsRunning, manageStagesRunning;

    public AudioSource audioSource;
    public AudioClip trueHit, falseHit;

    private int coinCount = 1;

    private int nextRedCount = 1;
    private int nextPurpleCount = 1;

    private bool achieveMoreHeart = false, achieveDoublePoint = false, achieveTwoAndSmall = false, achieveTwoLane = false, achieveSmallBox = false, achieveTopWall = false;

    private bool adRequested = false;

    private bool isCounting = false;

    private bool endPanelScaled = false, pausePanelScaled = false;

    public GameObject countText, continueText;
    public GameObject coinButton, coinButtonText;
    public GameObject coinText, retryButton, endMainButton;
    public GameObject expertModeText, finalScoreText;

    private bool increaseObjectSpeed = false;

    private InterstitialAd interstitial;

    public Text greenLang, redLang, blueLang, yelBlaLang, purpleLang, redHeartLang, retryLang, continueLang, expertModeLang;

    void Start()
    {
        wallDist = camera.ViewportToWorldPoint(new Vector3(1, 0, camera.nearClipPlane)).x;
        MULTIPLIER = (float)Screen.width / Screen.height / (9f / 16f);
        setTexts();
        setPositionsOfStaticObjects();
        stages.Add(ONE_BOX);
        previousObjectTime = DateTime.Now;
        previousHaloTime = DateTime.Now;
        previousPurpleTime = DateTime.Now;
        squaresForRandom.Add(green_square);
        squaresForRandom.Add(red_square);
        squaresForRandom.Add(blue_square);
        squaresForRandom.Add(black_square);
        squaresForRandom.Add(yellow_square);

        if (GameObject.Find("ScoreText") != null)
        {
            scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        }

        if (PlayerPrefs.GetString("greenInsShowed") != string.Empty)
        {
            greenIns = Boolean.Parse(PlayerPrefs.GetString("greenInsShowed"));
        }
        if (PlayerPrefs.GetString("redInsShowed") != string.Empty)
        {
            redIns = Boolean.Parse(PlayerPrefs.GetString("redInsShowed"));
        }
        if (PlayerPrefs.GetString("blackYellowInsShowed") != string.Empty)
        {
            yelBlackIns = Boolean.Parse(PlayerPrefs.GetString("blackYellowInsShowed"));
        }
        if (PlayerPrefs.GetString("blueInsShowed") != string.Empty)
        {
            blueIns = Boolean.Parse(PlayerPrefs.GetString("blueInsShowed"));
        }
        if (PlayerPrefs.GetString("purpleInsShowed") != string.Empty)
        {
            purpleIns = Boolean.Parse(PlayerPrefs.GetString("purpleInsShowed"));
        }
        if (PlayerPrefs.GetString("redHeartInsShowed") != string.Empty)
        {
            redHeartIns = Boolean.Parse(PlayerPrefs.GetString("redHeartInsShowed"));
        }


        coroutineStartup();

        if (DataGetter.Instance.noAds.Equals("no"))
        {
            RequestInterstitial();
        }
    }

    public void coroutineStartup() {
        if (!addObjectsRunning) {
            StartCoroutine(addObject());
            addObjectsRunning = true;
        }
        if (!moveSetsRunning) {
            StartCoroutine(moveSets());
            moveSetsRunning = true;
        }
        if (!manageStagesRunning) {
            StartCoroutine(manageStages());
            manageStagesRunning = true;
        }
        previousObjectTime = DateTime.Now - diffForPause;
        previousPurpleTime = DateTime.Now - diffForPurple;
    }

    public void stopCoroutines() {
        StopAllCoroutines();
        addObjectsRunning = false;
        moveSetsRunning = false;
        manageStagesRunning = false;
        diffForPause = DateTime.Now - previousObjectTime;
        diffForPurple = DateTime.Now - previousPurpleTime;
    }

    void OnApplicationPause(Boolean pause) {
        if (pause) {
            if (!endPanel.activeSelf && !pausePanel.activeSelf) {
                stopCoroutines();
                fitPanelToScreen(pausePanel, ref pausePanelScaled);
                pausePanel.SetActive(true);
                GameObject.Find("PauseButton").GetComponent<Image>().sprite = resumeImage;
                GameObject.Find("PauseButton").transform.parent = pausePanel.transform;
            }
        }
    }

    void setPositionsOfStaticObjects() {
        if (MULTIPLIER > 1f)
        {
            GameObject.Find("grey_background").transform.localScale *= MULTIPLIER;
        }
        GameObject.Find("BottomWall").transform.localScale = new Vector3(GameObject.Find("BottomWall").transform.localScale.x * MULTIPLIER, GameObject.Find("BottomWall").transform.localScale.y, GameObject.Find("BottomWall").transform.localScale.z);
        GameObject.Find("TopWall").transform.localScale = new Vector3(GameObject.Find("TopWall").transform.localScale.x * MULTIPLIER, GameObject.Find("TopWall").transform.localScale.y, GameObject.Find("TopWall").transform.localScale.z);

        GameObject.Find("LeftWall").transform.localPosition = new Vector3(-1 * wallDist - 1.2f, GameObject.Find("LeftWall").transform.localPosition.y, GameObject.Find("LeftWall").transform.localPosition.z);
        GameObject.Find("RightWall").transform.localPosition = new Vector3(wallDist + 1.2f, GameObject.Find("RightWall").transform.localPosition.y, GameObject.Find("RightWall").transform.localPosition.z);

        GameObject.Find("LeftSpecs").transform.position = new Vector3(-1 * wallDist + 2.85f, 0f, GameObject.Find("LeftSpecs").transform.position.z);
        GameObject.Find("PauseButton").transform.position = new Vector3(wallDist - 0.5f, 4.5f, GameObject.Find("PauseButton").transform.position.z);
    }

    void setTexts()
    {
        greenLang.text = Lang.Get.GameGreen;
        redLang.text = Lang.Get.GameRed;
        blueLang.text = Lang.Get.GameBlue;
        yelBlaLang.text = Lang.Get.GameYelBla;
        purpleLang.text = Lang.Get.GamePurple;
        redHeartLang.text = Lang.Get.GameRedHeart;
        retryLang.text = Lang.Get.GameRetry;
        continueLang.text = Lang.Get.GameContinue;
        expertModeLang.text = Lang.Get.GameExpertMode;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                onPauseButtonClick();
            }
            else
            {
                onPauseButtonClick();
            }
        }
        if (pausePanel.activeSelf)
        {
            previousObjectTime = DateTime.Now - (DateTime.Now - previousObjectTime);
        }
        GameObject[] squares = GameObject.FindGameObjectsWithTag("Square");

        foreach (GameObject square in squares)
        {

            if (square.name.StartsWith("green_square") && !greenIns)
            {
                touchScript.SetActive(false);
                if (square.transform.position.y < 0)
                {
                    touchScript.SetActive(true);
                    stopCoroutines();
                    Instantiate(flick, square.transform.position + new Vector3(1.19f, -0.62f, 0f), transform.rotation);
                    greenText.SetActive(true);
                    greenIns = true;
                }
            }

            if (square.name.StartsWith("red_square") && !redIns)
            {
                touchScript.SetActive(false);
                if (square.transform.position.y < 0)
                {
                    touchScript.SetActive(true);
                    stopCoroutines();
                    Quaternion rot = transform.rotation;
                    rot.y += 180f;
                    Instantiate(flick, square.transform.position + new Vector3(-1.19f, -0.62f, 0f), rot);
                    redText.SetActive(true);
                    redIns = true;
                }
            }

            if (square.name.StartsWith("blue_square") && !blueIns)
            {
                blueText.SetActive(true);
                blueIns = true;
            }

            if (square.transform.name.Equals("yellow_square(Clone)") || square.transform.name.Equals("black_square(Clone)"))
            {
                if (!yelBlackIns) {
                    if (GameObject.FindGameObjectsWithTag("Instruction").Length.Equals(0)) {
                        touchScript.SetActive(false);
                        if (square.transform.position.y < 0)
                        {
                            touchScript.SetActive(true);
                            stopCoroutines();
                            Quaternion rotOther = transform.rotation;
                            rotOther.y += 180f;
                            if (square.transform.position.x < 0)
                            {
                                Instantiate(flick, square.transform.position + new Vector3(1.19f, -0.4f, 0f), transform.rotation);
                                Instantiate(flick, square.transform.position + new Vector3(-1.19f + wallDist, -0.8f, 0f), rotOther);
                            }
                            else
                            {
                                Instantiate(flick, square.transform.position + new Vector3(-1.19f, -0.4f, 0f), rotOther);
                                Instantiate(flick, square.transform.position + new Vector3(1.19f - wallDist, -0.8f, 0f), transform.rotation);
                            }
                            yelBlaText.SetActive(true);
                            yelBlackIns = true;
                        }
                    }
                }
            }

            if (square.name.StartsWith("purple_square") && !purpleIns)
            {
                touchScript.SetActive(false);
                if (square.transform.position.y < 0)
                {
                    touchScript.SetActive(true);
                    stopCoroutines();
                    Instantiate(flick_two_side, square.transform.position + new Vector3(0.08f, -0.8f, 0f), flick_two_side.rotation);
                    purpleText.SetActive(true);
                    purpleIns = true;
                }
            }

            if (square.name.StartsWith("red_heart"))
            {
                if (!redHeartIns)
                {
                    touchScript.SetActive(false);
                    if (square.transform.position.y < 0) 
                    { 
                        touchScript.SetActive(true);
                        stopCoroutines();
                        if (square.transform.position.x < 0)
                        {
                            Quaternion rot = transform.rotation;
                            rot.y += 180f;
                            
                            Instantiate(flick, (square.transform.position * -1) + new Vector3(-1.19f, -0.7f, 0f), rot);
                        }
                        else if (square.transform.position.x > 0)
                        {
                            Instantiate(flick, (square.transform.position * -1) + new Vector3(1.19f, -0.7f, 0f), transform.rotation);
                        }
                        redHeartText.SetActive(true);
                        redHeartIns = true;
                    }
                }
                Quaternion redRot = square.transform.rotation;
                redRot *= Quaternion.AngleAxis(1.15f, Vector3.up);
                square.transform.rotation = redRot;
            }

            Light squareLight = square.GetComponent<Light>();

            if (!square.name.StartsWith("red_heart"))
            {
                squareLight.range = square.transform.localScale.x / 0.5f;
            }
            else
            {
                squareLight.range = 1.7f * square.transform.localScale.x / 0.5f;
            }

            currentIntensity = squareLight.intensity;

            if (currentIntensity >= maxIntensity)
            {
                incLightInten = false;
            }
            else if (currentIntensity <= minIntensity)
            {
                incLightInten = true;
            }

            if (incLightInten)
            {
                squareLight.intensity = squareLight.intensity + staticDeltaTime * pulseSpeed;
            }
            else
            {
                squareLight.intensity = squareLight.intensity - staticDeltaTime * pulseSpeed;
            }
        }

        if (doublePointText.activeSelf)
        {
            Color32 tempWhite = doublePointText.GetComponent<Text>().color;
            if (tempWhite.a >= 200)
            {
                doubleTextFade = true;
            }
            else if (tempWhite.a <= 50)
            {
                doubleTextFade = false;
            }

            if (doubleTextFade)
            {
                tempWhite.a -= 5;
                doublePointText.GetComponent<Text>().color = tempWhite;

            }
            else
            {
                tempWhite.a += 5;
                doublePointText.GetComponent<Text>().color = tempWhite;
            }

            if ((DateTime.Now - previousPurpleTime).TotalSeconds >= 5)
            {
                doublePointText.SetActive(false);
            }
        }

        GameObject[] walls = GameObject.FindGameObjectsWithTag("Wall");

        foreach (GameObject wall in walls)
        {
            Color32 color = wall.GetComponent<MeshRenderer>().material.color;

            if (color.a > 0)
            {
                color.a -= 15;
            }
            wall.GetComponent<MeshRenderer>().material.color = color;
        }

        if (isCounting)
        {
            if ((DateTime.Now - endTime).TotalSeconds > 0)
            {
                if ((DateTime.Now - endTime).TotalSeconds < 1 && !retryButton.activeSelf)
                {
                    countText.transform.GetComponent<Text>().text = "3";
                }
                else if ((DateTime.Now - endTime).TotalSeconds > 1 && (DateTime.Now - endTime).TotalSeconds < 2 && !retryButton.activeSelf)
                {
                    countText.transform.GetComponent<Text>().text = "2";
                }
                else if ((DateTime.Now - endTime).TotalSeconds > 2 && (DateTime.Now - endTime).TotalSeconds < 3 && !retryButton.activeSelf)
                {
                    countText.transform.GetComponent<Text>().text = "1";
                }
                else if ((DateTime.Now - endTime).TotalSeconds > 3 && !retryButton.activeSelf)
                {
                    isCounting = false;
                    coinButton.SetActive(false);
                    coinText.SetActive(false);
                    countText.SetActive(false);
                    continueText.SetActive(false);
                    retryButton.SetActive(true);
                    endMainButton.SetActive(true);
                    finalScoreText.GetComponent<Text>().text = Lang.Get.GameFinalScore + GameObject.Find("ScoreText").GetComponent<Text>().text;
                    finalScoreText.SetActive(true);
                    if (adRequested)
                    {
                        interstitial.Show();
                    }
                }
            }
        }
    }


    IEnumerator addObject()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            if ((DateTime.Now - previousObjectTime).TotalSeconds >= timeDiffObjects)
            {
                float wallDistReal = 2.8f;
                if (wallDist < 2.8f)
                {
                    wallDistReal = wallDist;
                }
                float posX = 0f;
                if (stages.Contains(ONE_BOX))
                {
                    posX = 0f;
                }
                else if (stages.Contains(TWO_BOX))
                {
                    if (leftOrRight.Equals("left"))
                    {
                        posX = wallDistReal / 2 * -1;
                        leftOrRight = "right";
                    }
                    else if (leftOrRight.Equals("right"))
                    {
                        posX = wallDistReal / 2;
                        leftOrRight = "left";
                    }
                }

                if (addedSquareCount == 0)
                {
                    Transform square = Instantiate(green_square, transform.position + new Vector3((posX), 7f, 0f), transform.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                }
                else if (addedSquareCount == 1)
                {
                    Transform square = Instantiate(red_square, transform.position + new Vector3((posX), 7f, 0f), transform.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                }
                else if (addedSquareCount == 2)
                {
                    Transform square = Instantiate(blue_square, transform.position + new Vector3((posX), 7f, 0f), transform.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                }
                else if (stages.Contains(DOUBLE_SCORE) && GameObject.Find("purple_square(Clone)") == null)
                {
                    Transform square = Instantiate(purple_square, transform.position + new Vector3((posX), 7f, 0f), purple_square.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                    stages.Remove(DOUBLE_SCORE);
                }
                else if (stages.Contains(ADD_HEART) && GameObject.Find("red_heart(Clone)") == null)
                {
                    
                    if(leftOrRight.Equals("left"))
                    {
                        posX = wallDistReal / 2 * -1;
                        leftOrRight = "right";
                    }
                    else if(leftOrRight.Equals("right"))
                    {
                        posX = wallDistReal / 2;
                        leftOrRight = "left";
                    }
                    
                    Transform square = Instantiate(heart_square, transform.position + new Vector3((posX), 7f, 0f), purple_square.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                    int randomSquare = new Random().Next(0, squaresForRandom.Count - 2);
                    square = Instantiate((Transform)squaresForRandom[randomSquare], transform.position + new Vector3((posX*-1), 7f, 0f), transform.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                    stages.Remove(ADD_HEART);
                }
                else
                {
                    int randomSquare = 0;
                    if (stages.Contains(ONE_BOX))
                    {
                        randomSquare = new Random().Next(0, squaresForRandom.Count - 2);
                    }
                    else if (stages.Contains(TWO_BOX))
                    {
                        randomSquare = new Random().Next(0, squaresForRandom.Count);
                    }
                    Transform square = Instantiate((Transform)squaresForRandom[randomSquare], transform.position + new Vector3((posX), 7f, 0f), transform.rotation);
                    if (MULTIPLIER < 1f)
                    {
                        square.localScale *= MULTIPLIER;
                    }
                    if (randomSquare.Equals(squaresForRandom.Count - 2))
                    {
                        square = Instantiate((Transform)squaresForRandom[squaresForRandom.Count - 1], transform.position + new Vector3((posX * -1), 7f, 0f), transform.rotation);
                        if (MULTIPLIER < 1f)
                        {
                            square.localScale *= MULTIPLIER;
                        }
                    }
                    else if (randomSquare.Equals(squaresForRandom.Count - 1))
                    {
                        square = Instantiate((Transform)squaresForRandom[squaresForRandom.Count - 2], transform.position + new Vector3((posX * -1), 7f, 0f), transform.rotation);
                        if (MULTIPLIER < 1f)
                        {
                            square.localScale *= MULTIPLIER;
                        }
                    }
                }
                previousObjectTime = DateTime.Now;
                addedSquareCount++;

                if (timeDiffObjects > minTimeDiffObjects)
                {
                    timeDiffObjects -= staticDeltaTime * 5f;
                }
                stages.Clear();
            }
        }
    }

    IEnumerator moveSets()
    {
        while (true)
        {
            GameObject[] squares = GameObject.FindGameObjectsWithTag("Square");

            if (increaseObjectSpeed)
            {
                sceneObjectSpeed = sceneObjectSpeed + staticDeltaTime * 0.01f; 
            }

            foreach (GameObject square in squares)
            {
                bool isDragged;

                switch (square.transform.name)
                {
                    case "green_square(Clone)":
                        isDragged = square.GetComponent<GreenScript>().dragged;
                        break;
                    case "red_square(Clone)":
                        isDragged = square.GetComponent<RedScript>().dragged;
                        break;
                    case "blue_square(Clone)":
                        isDragged = square.GetComponent<BlueScript>().dragged;
                        break;
                    case "purple_square(Clone)":
                        isDragged = square.GetComponent<PurpleScript>().dragged;
                        break;
                    default:
                        isDragged = false;
                        break;
                }

                Vector2 speed = (Vector2.down * sceneObjectSpeed * (staticDeltaTime * 1.25f));

                speed = square.transform.name.Equals("purple_square(Clone)") ? speed * 2 : speed;

                if (stages.Contains(SMALL_BOX))
                {
                    square.transform.localScale = square.transform.localScale - square.transform.localScale / 200f;
                }

                if (!isDragged && speed.y > maxSpeed)
                {
                    square.transform.Translate(speed);
                    prevSpeed = speed;
                }
                else if(!isDragged)
                {
                    square.transform.Translate(prevSpeed);
                }
            }
            yield return null;
        }
    }

    IEnumerator manageStages()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            int score = int.Parse(scoreText.text);

            if (stages.Count.Equals(0))
            {
                if (score < 10)
                {
                    stages.Clear();
                    stages.Add(ONE_BOX);
                }
                else if (score >= 10 && score <= 19)
                {
                    stages.Clear();
                    stages.Add(SMALL_BOX);
                    stages.Add(ONE_BOX);
                    if (!achieveSmallBox)
                    {
                        achieveSmallBox = true;
                    }
                }
                else if (score >= 20 && score <= 29)
                {
                    stages.Clear();
                    stages.Add(TWO_BOX);
                    if (!achieveTwoLane)
                    {
                        achieveTwoLane = true;
                    }
                }
                else if (score / 30 >= nextRedCount && rightCount < 3 && GameObject.Find("red_heart(Clone)") == null)
                {
                    stages.Clear();
                    stages.Add(ADD_HEART);
                    nextRedCount = (score / 30) + 1;
                    if (!achieveMoreHeart)
                    {
                        achieveMoreHeart = true;
                    }
                }
                else if (score >= 30 && score <= 39)
                {
                    stages.Clear();
                    stages.Add(SMALL_BOX);
                    stages.Add(TWO_BOX);
                    if (!achieveTwoAndSmall)
                    {
                        achieveTwoAndSmall = true;
                    }
                }
                else if (score >= 40)
                {
                    stages.Clear();
                    int randomStage = new Random().Next(0, 2); // 0 or 1
                    stages.Add(randomStage);
                    stages.Add(SMALL_BOX);
                    if (score / 20 >= nextPurpleCount && GameObject.Find("purple_square(Clone)") == null)
                    {
                        stages.Add(DOUBLE_SCORE);
                        nextPurpleCount = (score / 20) + 1;
                        if (!achieveDoublePoint)
                        {
                            achieveDoublePoint = true;
                        }
                    }

                    if (minTimeDiffObjects >= 0.7)
                    {
                        minTimeDiffObjects -= staticDeltaTime / 2f;
                    }
                    else if (topWallScore == 0)
                    {
                        topWallScore = score;
                    }
                }

                if (topWallScore != 0 && topWall.localPosition.y >= 5.82f)
                {
                    Vector2 topWallSpeed = (Vector2.down * 0.02f);
                    topWall.Translate(topWallSpeed);
                    if (!achieveTopWall)
                    {
                        achieveTopWall = true;
                    }
                }
                else if (topWallScore != 0 && topWall.localPosition.y < 5.82f)
                {
                    if (!expertModeText.activeSelf)
                    {
                        expertModeText.SetActive(true);
                    }
                    increaseObjectSpeed = true;
                    maxSpeed = -0.3f;
                }
            }
        }
    }

    /// <summary>
    /// Fits a panel made for 9:16 to this screen, the first time it opens only.
    /// </summary>
    void fitPanelToScreen(GameObject panel, ref bool fitted)
    {
        if (fitted)
        {
            return;
        }
        fitted = true;
        if (MULTIPLIER > 1f)
        {
            panel.transform.localScale *= MULTIPLIER;
        }
        for (int i = 0; i < panel.transform.childCount; i++)
        {
            if (MULTIPLIER < 1f)
            {
                panel.transform.GetChild(i).localScale *= MULTIPLIER;
                panel.transform.GetChild(i).localPosition = new Vector3(panel.transform.GetChild(i).localPosition.x, panel.transform.GetChild(i).localPosition.y * MULTIPLIER, panel.transform.GetChild(i).localPosition.z);
            }
            else
            {
                panel.transform.GetChild(i).localScale *= (1f / MULTIPLIER);
                panel.transform.GetChild(i).localPosition = new Vector3(panel.transform.GetChild(i).localPosition.x, panel.transform.GetChild(i).localPosition.y * (1f / MULTIPLIER), panel.transform.GetChild(i).localPosition.z);
            }
        }
    }

    public void decreaseRight()
    {
        rightCount--;

        if (rightCount == 2)
        {
            heart_3.gameObject.SetActive(false);
        }
        else if (rightCount == 1)
        {
            heart_2.gameObject.SetActive(false);
        }
        else if (rightCount == 0)
        {
            heart_1.gameObject.SetActive(false);
        }

        if (rightCount <= 0)
        {
            fitPanelToScreen(endPanel, ref endPanelScaled);
            endPanel.SetActive(true);
            touchScript.SetActive(false);
            stopCoroutines();

            PlayerPrefs.SetString("scoreSavedToCloud", "false");
            DataGetter.Instance.changeScore();

            if(int.Parse(PlayerPrefs.GetString("coin", "0")) - coinCount >= 0 && !PlayFabManager.Instance.isGuest)
            {
                isCounting = true;
                coinButton.SetActive(true);
                coinButton.transform.GetChild(0).GetComponent<Text>().text = coinCount + " " + Lang.Get.GameCoinButton;
                coinText.SetActive(true);
                coinText.transform.GetComponent<Text>().text = Lang.Get.MenuCoin + PlayerPrefs.GetString("coin");
                countText.SetActive(true);
                continueText.SetActive(true);
                retryButton.SetActive(false);
                endMainButton.SetActive(false);
                finalScoreText.SetActive(false);
                endTime = DateTime.Now;
            }
            else
            {
                isCounting = false;
                coinButton.SetActive(false);
                coinText.SetActive(false);
                countText.SetActive(false);
                continueText.SetActive(false);
                retryButton.SetActive(true);
                endMainButton.SetActive(true);
                finalScoreText.SetActive(true);
                finalScoreText.GetComponent<Text>().text = Lang.Get.GameFinalScore + GameObject.Find("ScoreText").GetComponent<Text>().text;
                endTime = DateTime.Now;
            }
            

            if (adRequested && !isCounting)
            {
                interstitial.Show();
            }
        }
    }

    public void increaseRight() 
    {
        rightCount++;

        if (rightCount == 3)
        {
            heart_3.gameObject.SetActive(true);
        }
        else if (rightCount == 2)
        {
            heart_2.gameObject.SetActive(true);
        }
        else if (rightCount == 1)
        {
            heart_1.gameObject.SetActive(true);
        }
    }

    public void onPauseButtonClick()
    {
        if (!endPanel.activeSelf)
        {
            if (!pausePanel.activeSelf)
            {
                touchScript.SetActive(false);
                stopCoroutines();
                fitPanelToScreen(pausePanel, ref pausePanelScaled);
                pausePanel.SetActive(true);
                GameObject.Find("PauseButton").GetComponent<Image>().sprite = resumeImage;
                GameObject.Find("PauseButton").transform.parent = pausePanel.transform;
            }
            else
            {
                onResumeButtonClick();
            }
        }
    }

    public void onResumeButtonClick() {
        touchScript.SetActive(true);
        GameObject.Find("PauseButton").transform.parent = GameObject.Find("Canvas").transform;
        pausePanel.SetActive(false);
        GameObject.Find("PauseButton").GetComponent<Image>().sprite = pauseImage;
        if (GameObject.Find("flick(Clone)") == null && GameObject.Find("flick_two_side(Clone)") == null) {
            coroutineStartup();
        }
    }

    public void onButtonClick(string sceneName)
    {
        if (adRequested)
        {
            interstitial.Destroy();
        }
            SceneManager.LoadScene(sceneName);
    }

    public void onCoinButtonClick()
    {
        PlayerPrefs.SetString("coin", (int.Parse(PlayerPrefs.GetString("coin")) - coinCount).ToString());
        PlayerPrefs.SetString("coinSavedToCloud", "false");
        DataGetter.Instance.changeCoin();

        for (int i = 0; i < 3; i++)
        {
            increaseRight();
        }

        coinCount *= 2;
        isCounting = false;

        endPanel.SetActive(false);
        touchScript.SetActive(true);
        if (GameObject.Find("flick(Clone)") == null && GameObject.Find("flick_two_side(Clone)") == null)
        {
            coroutineStartup();
        }
    }

    public void purpleCollided()
    {
        if (!doublePointText.activeSelf)
        {
            doublePointText.SetActive(true);
        }
        previousPurpleTime = DateTime.Now;
        diffForPurple = new TimeSpan();
    }

    public void playTrueHit() {
       if(PlayerPrefs.GetString("audioOnOff") != string.Empty && Boolean.Parse(PlayerPrefs.GetString("audioOnOff"))) {
            audioSource.PlayOneShot(trueHit);
        }
    }

    public void playFalseHit() {
        if (PlayerPrefs.GetString("audioOnOff") != string.Empty && Boolean.Parse(PlayerPrefs.GetString("audioOnOff")))
        {
            audioSource.PlayOneShot(falseHit);
        }
    }

    private void RequestInterstitial()
    {
        adRequested = true;

        #if UNITY_ANDROID
                string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
        #elif UNITY_IOS
                string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
        #else
                string adUnitId = "unexpected_platform";
        #endif

        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
}
