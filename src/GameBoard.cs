/*
 * Runs an egg-catching game board in Unity. It turns frame time into game ticks, tracks score and
 * penalty points, drives timed animations and maps on-screen button presses to wolf positions.
 * Update is the hub: it advances a tick timer scaled by GameSpeed that calls groove.Turn, runs a
 * five-second rabbit timer, releases pressed button sprites on mouse-up, and steps each animation
 * whose Active flag is set. Score, LifeCount, GameOn and GamePause live in GameSettings.Current
 * and are read and written here. Penalty and bonus animations pause the game when they start; when
 * they finish they clear the eggs, create a fresh GrooveClass and lift the pause. Ticks do nothing
 * until InitialiseGame and then StartNewGame have run, because groove and wolf stay null until
 * then.
 */
using System;
using UnityEngine;
using System.Collections;

public class GameBoard : MonoBehaviour
{

    [HideInInspector]
    public bool RabbitVisible;

    [Header("Objects on screen")]

    public GameObject[] Digit1;
    public GameObject[] Digit2;
    public GameObject[] Digit3;
    public GameObject[] Digit4;
    public GameObject DeviceBoard;
    public GameObject PauseMenu;
    /// <summary>
    /// Localised label objects for game modes A and B. GameFirstLoad, InitialiseGame and
    /// StartNewGame pick the RU pair for Russian, Ukrainian or Belarusian and the EN pair for any
    /// other language.
    /// </summary>
    public GameObject GameAEN;
    public GameObject GameARU;
    public GameObject GameBEN;
    public GameObject GameBRU;
    public GameObject HandsRightUp;
    public GameObject HandsRightDown;
    public GameObject HandsLeftUp;
    public GameObject HandsLeftDown;
    public GameObject Rabbit;
    public GameObject RabbitHand0;
    public GameObject RabbitHand1;
    public GameObject RabbitBell0;
    public GameObject RabbitBell1;
    public GameObject WolfRight;
    public GameObject WolfLeft;
    /// <summary>
    /// The three penalty icons that ShowLives sets. Each fully shown icon stands for two points
    /// lost from LifeCount, and a blinking icon stands for one.
    /// </summary>
    public GameObject ChickenUp0;
    public GameObject ChickenUp1;
    public GameObject ChickenUp2;
    /// <summary>
    /// Broken-egg sprites, shown by the egg-broke and chicken animations on the side named in
    /// BrokenEggSide.
    /// </summary>
    public GameObject BrokenEggLeft;
    public GameObject BrokenEggRight;
    /// <summary>
    /// Four running frames per side, stepped every half second by ChickenAnimation.
    /// </summary>
    public GameObject ChickenRunLeft0;
    public GameObject ChickenRunLeft1;
    public GameObject ChickenRunLeft2;
    public GameObject ChickenRunLeft3;
    public GameObject ChickenRunRight0;
    public GameObject ChickenRunRight1;
    public GameObject ChickenRunRight2;
    public GameObject ChickenRunRight3;
    public Sprite BackgroundEn;
    public Sprite BackgroundRu;
    public Sprite BackgroundBigEn;
    public Sprite BackgroundBigRu;
    /// <summary>
    /// Egg positions along each of the four chutes. ClearEggsOnScreen and InitialiseGame index
    /// elements 0 to 4, so each array needs at least five entries.
    /// </summary>
    public GameObject[] LeftUpEggs;
    public GameObject[] LeftDownEggs;
    public GameObject[] RightUpEggs;
    public GameObject[] RightDownEggs;

    [Header("Objects on board")]

    public GameObject GameABtn;
    public GameObject GameABtnPrs;
    public GameObject GameBBtn;
    public GameObject GameBBtnPrs;
    public GameObject MenuBtn;
    public GameObject MenuBtnPrs;
    public GameObject RightBtnUp;
    public GameObject RightBtnUpPrs;
    public GameObject RightBtnDown;
    public GameObject RightBtnDownPrs;
    public GameObject LeftBtnUp;
    public GameObject LeftBtnUpPrs;
    public GameObject LeftBtnDown;
    public GameObject LeftBtnDownPrs;

    [HideInInspector]
    public WolfClass wolf;

    [HideInInspector]
    public GrooveClass groove;

    [HideInInspector]
    public float GameSpeed = 4.5f;

    [HideInInspector]
    public int CurrentEggOnScreenNeeded = 1;

    [HideInInspector]
    public float GameCountFactor = 1;

    /// <summary>
    /// Guard so that the bonus at exactly 200 or 500 points is granted once per thousand-point
    /// cycle. It is cleared on rollover and by InitialiseGame.
    /// </summary>
    private bool IncreaseOn200;
    private bool IncreaseOn500;

    #region analyses variables

    /// <summary>
    /// Accumulates scaled time toward the next tick. It is reset to 0 rather than reduced by 1, so
    /// any overshoot past 1 is dropped.
    /// </summary>
    private float GameTimer;
    /// <summary>
    /// Unscaled seconds toward the next rabbit toggle at 5. InitialiseGame resets it, so the first
    /// toggle comes five seconds after a restart.
    /// </summary>
    private float RabbitTimer;

    private int countTest;

    #endregion

    [HideInInspector]
    public int AnimationSpeed = 1;

    //animations variables
    [HideInInspector]
    public bool Egg0BlinkingAnimationActive;
    private float Egg0BlinkingTimer;
    private bool Egg0BlinkingStep1;

    [HideInInspector]
    public bool Egg1BlinkingAnimationActive;
    private float Egg1BlinkingTimer;
    private bool Egg1BlinkingStep1;

    [HideInInspector]
    public bool Egg2BlinkingAnimationActive;
    private float Egg2BlinkingTimer;
    private bool Egg2BlinkingStep1;

    [HideInInspector]
    public bool AddLivesAnimationActive;
    private float AddLivesTimer;
    private bool AddLivesStep1;
    private bool AddLivesStep2;
    private bool AddLivesStep3;
    private bool AddLivesStep4;
    private bool AddLivesStep5;
    private bool AddLivesStep6;
    private bool AddLivesStep7;
    private bool AddLivesStep8;
    private bool AddLivesStep9;
    private bool AddLivesStep10;
    private bool AddLivesStep11;
    private bool AddLivesStep12;
    private bool AddLivesStep13;
    private bool AddLivesStep14;
    private GameObject BlinkingLive1;
    private GameObject BlinkingLive2;
    private GameObject BlinkingLive3;

    [HideInInspector]
    public bool EggBrokeAnimationActive;
    private float EggBrokeTimer;
    private bool EggBrokeStep1;

    [HideInInspector]
    public bool ChickenAnimationActive;
    private float ChickenTimer;
    private bool ChickenStep1;
    private bool ChickenStep2;
    private bool ChickenStep3;
    private bool ChickenStep4;
    private bool ChickenStep5;

    [HideInInspector]
    public string BrokenEggSide = String.Empty;

    /// <summary>
    /// Set by each Click handler and polled by Update. Update calls the matching UnClick every
    /// frame until a mouse-up lets it restore the idle sprite.
    /// </summary>
    private bool RightButtonUpIsDown;
    private bool RightButtonDownIsDown;
    private bool LeftButtonUpIsDown;
    private bool LeftButtonDownIsDown;
    private bool GameAButtonIsDown;
    private bool GameBButtonIsDown;
    private bool PauseButtonIsDown;

    // Use this for initialization
    void Start()
    {
        // Sets the language-specific mode labels before the first frame.
        GameFirstLoad();
    }

    // Update is called once per frame
    void Update()
    {
        // Both timers run every frame regardless of pause. The tick path here checks only that
        // groove exists, while the rabbit path checks GameOn and GamePause itself.
        GameTimerGo();
        RabbitTimerGo();

        // Release checks run before the animations. Each takes effect only on the frame where the
        // left mouse button is released.
        if (RightButtonUpIsDown)
        {
            UnClickRightButtonUp();
        }

        if (RightButtonDownIsDown)
        {
            UnClickRightButtonDown();
        }

        if (LeftButtonUpIsDown)
        {
            UnClickLeftButtonUp();
        }

        if (LeftButtonDownIsDown)
        {
            UnClickLeftButtonDown();
        }

        if (GameAButtonIsDown)
        {
            UnClickGameAButton();
        }

        if (GameBButtonIsDown)
        {
            UnClickGameBButton();
        }

        if (PauseButtonIsDown)
        {
            UnClickPauseButton();
        }

        // Animations are independent: several can be active in the same frame, and each clears its
        // own Active flag when it finishes.
        if (EggBrokeAnimationActive)
        {
            EggBrokeAnimation();
        }

        if (Egg0BlinkingAnimationActive)
        {
            Egg0BlinkingAnimation();
        }

        if (Egg1BlinkingAnimationActive)
        {
            Egg1BlinkingAnimation();
        }

        if (Egg2BlinkingAnimationActive)
        {
            Egg2BlinkingAnimation();
        }

        if (ChickenAnimationActive)
        {
            ChickenAnimation();
        }

        if (AddLivesAnimationActive)
        {
            AddLivesAnimation();
        }
    }

    /// <summary>
    /// One game tick: advances the groove, then calls CalcCurrentSpeed. The result is not stored
    /// here, so GameSpeed only changes in IncreaseScore.
    /// </summary>
    void UpdateByGameSpeed()
    {
        if (groove != null)
        {
            groove.Turn();

            CalcCurrentSpeed();
        }
    }

    /// <summary>
    /// Speed is a base value for the current hundred of the score plus a share of the gap to that
    /// hundred's top value, scaled by GameCountFactor. Score 250 gives hundreds 2 and decNum 50, so
    /// 4 + 50 × (8 − 4)/100 × 1 = 6; with a factor of 1.2 it is 6.4. The hundreds index must be 0
    /// to 9, so the score read here must stay between 0 and 999.
    /// </summary>
    float CalcCurrentSpeed()
    {
        var hundreds = GameSettings.Current.GameScore/100;
        var decNum = GameSettings.Current.GameScore%100;
        // Indexed by the hundreds digit. Min and max are equal at index 9, so the speed there is a
        // flat 12 whatever the factor.
        int[] minArr = new int[] {4, 4, 4, 5, 6, 7, 7, 8, 9, 12} ;
        int[] maxArr = new int[] {7, 7, 8, 9, 9, 8, 8, 12, 12, 12};
        var minAlone = minArr[hundreds];
        var maxAlone = maxArr[hundreds];

        // The 100f forces float division; with an integer 100, any gap under 100 would divide to
        // 0.
        var returnValue = minAlone + decNum*((maxAlone - minAlone)/100f)*GameCountFactor;

        return returnValue;
    }

    /// <summary>
    /// Called every five seconds. It toggles the rabbit on and off only while a game is running and
    /// not paused, so the rabbit's visibility freezes during pauses and animations.
    /// </summary>
    void UpdateByRabbitTimer()
    {
        if (GameSettings.Current.GameOn && !GameSettings.Current.GamePause)
        {
            if (!RabbitVisible)
            {
                Rabbit.SetActive(true);
                RabbitHand0.SetActive(true);
                RabbitVisible = true;
            }
            else if (RabbitVisible)
            {
                Rabbit.SetActive(false);
                RabbitHand0.SetActive(false);
                RabbitVisible = false;
            }
        }
    }

    /// <summary>
    /// Converts frame time into discrete ticks. At GameSpeed 4.5 a tick fires about every 0.22
    /// seconds, and at most one tick fires per frame.
    /// </summary>
    void GameTimerGo()
    {
        GameTimer += Time.deltaTime * GameSpeed;

        if (GameTimer > 1)
        {
            GameTimer = 0;

            UpdateByGameSpeed();
        }
    }

    /// <summary>
    /// Real-time counter, scaled by neither GameSpeed nor AnimationSpeed.
    /// </summary>
    void RabbitTimerGo()
    {
        RabbitTimer += Time.deltaTime;

        if (RabbitTimer > 5)
        {
            RabbitTimer = 0;

            UpdateByRabbitTimer();
        }
    }

    public void ShowRateDialog()
    {
    }

    public void HideRateDialog()
    {
    }

    public void ShowExitDialog()
    {
    }

    public void HideExitDialog()
    {
    }

    /// <summary>
    /// DecreaseLifeCount passes the remaining LifeCount out of 6 as this argument. The method first
    /// stops all three blinks and hides all icons, then rebuilds them: 0 shows three icons, 2 shows
    /// two and 4 shows one. Odd values also blink the next icon, so 5 blinks ChickenUp2, 3 blinks
    /// ChickenUp1 and 1 blinks ChickenUp0. A value of 6, or any other value, leaves every icon
    /// hidden.
    /// </summary>
    public void ShowLives(int scoreCount)
    {
        Egg0BlinkingAnimationActive = false;
        Egg1BlinkingAnimationActive = false;
        Egg2BlinkingAnimationActive = false;

        ChickenUp2.SetActive(false);
        ChickenUp1.SetActive(false);
        ChickenUp0.SetActive(false);

        switch (scoreCount)
        {
            case 0:
                ChickenUp2.SetActive(true);
                ChickenUp1.SetActive(true);
                ChickenUp0.SetActive(true);
                break;
            case 1:
                ChickenUp2.SetActive(true);
                ChickenUp1.SetActive(true);
                StartEgg2BlinkingAnimation();
                break;
            case 2:
                ChickenUp2.SetActive(true);
                ChickenUp1.SetActive(true);
                break;
            case 3:
                ChickenUp2.SetActive(true);
                StartEgg1BlinkingAnimation();
                break;
            case 4:
                ChickenUp2.SetActive(true);
                break;
            case 5:
                StartEgg0BlinkingAnimation();
                break;
        }
    }

    /// <summary>
    /// Deducts count from LifeCount (2 for a broken egg, 1 for a runaway chicken in this file),
    /// then redraws the icons. With CheatMode on, nothing is deducted once LifeCount is 2 or less,
    /// so with these deductions the count never reaches 0. Without it, starting from 1, a broken
    /// egg gives −1 and takes the game-over branch.
    /// </summary>
    public void DecreaseLifeCount(int count)
    {
        if (GameSettings.Current.LifeCount <= 2 && GameSettings.Current.CheatMode)
        {
            
        }
        else
        {
            GameSettings.Current.LifeCount = GameSettings.Current.LifeCount - count;
        }

        if (GameSettings.Current.LifeCount == 5)
        {
            ShowLives(5);
        }
        else if (GameSettings.Current.LifeCount == 4)
        {
            ShowLives(4);
        }
        else if (GameSettings.Current.LifeCount == 3)
        {
            ShowLives(3);
        }
        else if (GameSettings.Current.LifeCount == 2)
        {
            ShowLives(2);
        }
        else if (GameSettings.Current.LifeCount == 1)
        {
            ShowLives(1);
        }
        else if (GameSettings.Current.LifeCount <= 0)
        {
            ShowLives(0);
            Debug.Log("GAME IS OVER!");

            // The sound plays from a scene object found by name, so an object called gameover must
            // exist whenever sound is on.
            if (Sound.IsEnabled())
                GameObject.Find("gameover").audio.Play();

            //GameOver
            GameSettings.Current.GameOver = true;
            GameSettings.Current.GameOn = false;

            //counting hi scores
            HiScores.SaveHiScore();

            //show ads after delay
            StartCoroutine(ShowAds());
        }
    }

    /// <summary>
    /// Runs as a coroutine: it waits 0.8 seconds of scaled time, then asks AdMobStatic for an
    /// interstitial.
    /// </summary>
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(0.8f);
        AdMobStatic.ShowInterstitial(1);
    }

    #region Animations

    /// <summary>
    /// One-second cycle on ChickenUp2. The icon stays hidden for the first half (ShowLives hid it),
    /// is shown once past 0.5 via the Step1 flag, then is hidden again and the cycle restarts past
    /// 1. It keeps running until ShowLives clears the Active flag.
    /// </summary>
    void Egg0BlinkingAnimation()
    {
        Egg0BlinkingTimer += Time.deltaTime * AnimationSpeed;

        if (Egg0BlinkingTimer > 0.5 && !Egg0BlinkingStep1)
        {
            ChickenUp2.SetActive(true);
            Egg0BlinkingStep1 = true;
        }

        if (Egg0BlinkingTimer > 1)
        {
            ChickenUp2.SetActive(false);
            Egg0BlinkingStep1 = false;
            Egg0BlinkingTimer = 0f;
        }
    }

    /// <summary>
    /// Does nothing if the blink is already running, so a repeated call does not restart the cycle.
    /// ShowLives clears the flag first, so its calls always start the timer from 0.
    /// </summary>
    public void StartEgg0BlinkingAnimation()
    {
        if (!Egg0BlinkingAnimationActive)
        {
            Egg0BlinkingTimer = 0f;
            Egg0BlinkingAnimationActive = true;
        }
    }

    /// <summary>
    /// Same cycle as the Egg0 blink, applied to ChickenUp1.
    /// </summary>
    void Egg1BlinkingAnimation()
    {
        Egg1BlinkingTimer += Time.deltaTime * AnimationSpeed;

        if (Egg1BlinkingTimer > 0.5 && !Egg1BlinkingStep1)
        {
            ChickenUp1.SetActive(true);
            Egg1BlinkingStep1 = true;
        }

        if (Egg1BlinkingTimer > 1)
        {
            ChickenUp1.SetActive(false);
            Egg1BlinkingStep1 = false;
            Egg1BlinkingTimer = 0f;
        }
    }

    public void StartEgg1BlinkingAnimation()
    {
        if (!Egg1BlinkingAnimationActive)
        {
            Egg1BlinkingTimer = 0f;
            Egg1BlinkingAnimationActive = true;
        }
    }

    /// <summary>
    /// Same cycle as the Egg0 blink, applied to ChickenUp0.
    /// </summary>
    void Egg2BlinkingAnimation()
    {
        Egg2BlinkingTimer += Time.deltaTime*AnimationSpeed;

        if (Egg2BlinkingTimer > 0.5 && !Egg2BlinkingStep1)
        {
            ChickenUp0.SetActive(true);
            Egg2BlinkingStep1 = true;
        }

        if (Egg2BlinkingTimer > 1)
        {
            ChickenUp0.SetActive(false);
            Egg2BlinkingStep1 = false;
            Egg2BlinkingTimer = 0f;
        }
    }

    public void StartEgg2BlinkingAnimation()
    {
        if (!Egg2BlinkingAnimationActive)
        {
            Egg2BlinkingTimer = 0f;
            Egg2BlinkingAnimationActive = true;
        }
    }

    /// <summary>
    /// Flashes the chosen icons seven times. Each half-second mark from 0 to 6 hides them, and each
    /// mark from 0.5 to 6.5 shows them with the miss sound. Every step has its own one-shot flag,
    /// so a long frame that crosses several marks runs all of them, in order, within that frame.
    /// Null icons are skipped, which covers the cases where fewer than three icons flash.
    /// </summary>
    void AddLivesAnimation()
    {
        AddLivesTimer += Time.deltaTime*AnimationSpeed;

        if (AddLivesTimer > 0 && !AddLivesStep1)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep1 = true;
        }

        if (AddLivesTimer > 0.5 && !AddLivesStep2)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);


            AddLivesStep2 = true;
        }

        if (AddLivesTimer > 1 && !AddLivesStep3)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep3 = true;
        }

        if (AddLivesTimer > 1.5 && !AddLivesStep4)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);
            AddLivesStep4 = true;
        }

        if (AddLivesTimer > 2 && !AddLivesStep5)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep5 = true;
        }

        if (AddLivesTimer > 2.5 && !AddLivesStep6)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);
            AddLivesStep6 = true;
        }

        if (AddLivesTimer > 3 && !AddLivesStep7)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep7 = true;
        }

        if (AddLivesTimer > 3.5 && !AddLivesStep8)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);
            AddLivesStep8 = true;
        }

        if (AddLivesTimer > 4 && !AddLivesStep9)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep9 = true;
        }

        if (AddLivesTimer > 4.5 && !AddLivesStep10)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);
            AddLivesStep10 = true;
        }

        if (AddLivesTimer > 5 && !AddLivesStep11)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep11 = true;
        }

        if (AddLivesTimer > 5.5 && !AddLivesStep12)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);
            AddLivesStep12 = true;
        }

        if (AddLivesTimer > 6 && !AddLivesStep13)
        {
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(false);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(false);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(false);
            AddLivesStep13 = true;
        }

        if (AddLivesTimer > 6.5 && !AddLivesStep14)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
            if (BlinkingLive1 != null) BlinkingLive1.SetActive(true);
            if (BlinkingLive2 != null) BlinkingLive2.SetActive(true);
            if (BlinkingLive3 != null) BlinkingLive3.SetActive(true);
            AddLivesStep14 = true;
        }

        // After 7 seconds the board returns to a full LifeCount of 6 with no icons, cleared eggs,
        // a fresh groove and the pause lifted. All step flags are cleared so the next bonus starts
        // again from step 1.
        if (AddLivesTimer > 7)
        {
            GameSettings.Current.LifeCount = 6;
            ShowLives(6);

            ClearEggsOnScreen();
            BrokenEggLeft.SetActive(false);
            BrokenEggRight.SetActive(false);

            AddLivesTimer = 0f;
            AddLivesAnimationActive = false;
            groove = new GrooveClass();
            AddLivesStep1 = false;
            AddLivesStep2 = false;
            AddLivesStep3 = false;
            AddLivesStep4 = false;
            AddLivesStep5 = false;
            AddLivesStep6 = false;
            AddLivesStep7 = false;
            AddLivesStep8 = false;
            AddLivesStep9 = false;
            AddLivesStep10 = false;
            AddLivesStep11 = false;
            AddLivesStep12 = false;
            AddLivesStep13 = false;
            AddLivesStep14 = false;
            GameSettings.Current.GamePause = false;
        }
    }

    /// <summary>
    /// Pauses the game, hides all icons with ShowLives(6), then picks which icons to flash from the
    /// current LifeCount, counting a blinking half icon as a whole one. LifeCount 5 flashes one
    /// icon, 4 or 3 flash two, and 2 or 1 flash all three. At LifeCount 6 nothing flashes, and
    /// IncreaseScore does not call this method in that case.
    /// </summary>
    public void StartAddLivesAnimation()
    {
        if (!AddLivesAnimationActive)
        {
            GameSettings.Current.GamePause = true;

            AddLivesTimer = 0f;
            AddLivesAnimationActive = true;

            ShowLives(6);
            BlinkingLive1 = null;
            BlinkingLive2 = null;
            BlinkingLive3 = null;

            if (GameSettings.Current.LifeCount == 5)
            {
                BlinkingLive1 = ChickenUp2;
            }

            if (GameSettings.Current.LifeCount == 4 || GameSettings.Current.LifeCount == 3)
            {
                BlinkingLive1 = ChickenUp2;
                BlinkingLive2 = ChickenUp1;
            }

            if (GameSettings.Current.LifeCount == 2 || GameSettings.Current.LifeCount == 1)
            {
                BlinkingLive1 = ChickenUp2;
                BlinkingLive2 = ChickenUp1;
                BlinkingLive3 = ChickenUp0;
            }
        }
    }

    /// <summary>
    /// Shows the broken egg on the BrokenEggSide in the first frame and holds for three seconds of
    /// animation time. It then clears the screen and deducts two points.
    /// </summary>
    void EggBrokeAnimation()
    {
        EggBrokeTimer += Time.deltaTime*AnimationSpeed;

        if (EggBrokeTimer > 0 && !EggBrokeStep1)
        {
            EggBrokeStep1 = true;

            if (BrokenEggSide == "left")
            {
                BrokenEggLeft.SetActive(true);
            }

            if (BrokenEggSide == "right")
            {
                BrokenEggRight.SetActive(true);
            }
        }

        // DecreaseLifeCount runs before the pause is lifted, so if it ends the game, GameOn is
        // already false when GamePause returns to false.
        if (EggBrokeTimer > 3)
        {
            ClearEggsOnScreen();
            BrokenEggLeft.SetActive(false);
            BrokenEggRight.SetActive(false);

            DecreaseLifeCount(2);

            EggBrokeTimer = 0f;
            EggBrokeAnimationActive = false;
            groove = new GrooveClass();
            EggBrokeStep1 = false;
            GameSettings.Current.GamePause = false;
        }
    }

    /// <summary>
    /// Ignored while the animation is already running. The miss sound plays here at the start,
    /// whereas the chicken animation plays it from its first step.
    /// </summary>
    public void StartEggBrokeAnimation()
    {
        if (!EggBrokeAnimationActive)
        {
            GameSettings.Current.GamePause = true;

            EggBrokeTimer = 0f;
            EggBrokeAnimationActive = true;

            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();
        }
    }

    /// <summary>
    /// Shows the broken egg and plays the sound at 0 seconds, then chicken frames 0 to 3 at 0.5, 1,
    /// 1.5 and 2 seconds, each stage hiding the previous frame. At 2.5 seconds the last frame is
    /// hidden and one point is deducted.
    /// </summary>
    void ChickenAnimation()
    {
        ChickenTimer += Time.deltaTime*AnimationSpeed;

        if (ChickenTimer > 0 && !ChickenStep1)
        {
            if (Sound.IsEnabled())
                GameObject.Find("miss").audio.Play();

            ChickenStep1 = true;

            if (BrokenEggSide == "left")
            {
                BrokenEggLeft.SetActive(true);
            }

            if (BrokenEggSide == "right")
            {
                BrokenEggRight.SetActive(true);
            }
        }

        // These stage blocks are checked in order every frame, so the last threshold passed
        // decides which running frame is left visible at the end of the frame.
        if (ChickenTimer > 0.5 && !ChickenStep2)
        {
            ChickenStep1 = true;

            if (BrokenEggSide == "left")
            {
                ChickenRunLeft0.SetActive(true);
            }

            if (BrokenEggSide == "right")
            {
                ChickenRunRight0.SetActive(true);
            }
        }

        if (ChickenTimer > 1 && !ChickenStep3)
        {
            ChickenStep1 = true;

            if (BrokenEggSide == "left")
            {
                ChickenRunLeft0.SetActive(false);
                ChickenRunLeft1.SetActive(true);
            }

            if (BrokenEggSide == "right")
            {
                ChickenRunRight0.SetActive(false);
                ChickenRunRight1.SetActive(true);
            }
        }

        if (ChickenTimer > 1.5 && !ChickenStep4)
        {
            ChickenStep1 = true;

            if (BrokenEggSide == "left")
            {
                ChickenRunLeft1.SetActive(false);
                ChickenRunLeft2.SetActive(true);
            }

            if (BrokenEggSide == "right")
            {
                ChickenRunRight1.SetActive(false);
                ChickenRunRight2.SetActive(true);
            }
        }

        if (ChickenTimer > 2 && !ChickenStep5)
        {
            ChickenStep1 = true;

            if (BrokenEggSide == "left")
            {
                ChickenRunLeft2.SetActive(false);
                ChickenRunLeft3.SetActive(true);
            }

            if (BrokenEggSide == "right")
            {
                ChickenRunRight2.SetActive(false);
                ChickenRunRight3.SetActive(true);
            }
        }

        // Hides the last frame on both sides, so this cleanup does not depend on BrokenEggSide.
        if (ChickenTimer > 2.5)
        {
            ChickenRunLeft3.SetActive(false);
            ChickenRunRight3.SetActive(false);
            ClearEggsOnScreen();
            BrokenEggLeft.SetActive(false);
            BrokenEggRight.SetActive(false);

            DecreaseLifeCount(1);

            ChickenTimer = 0f;
            ChickenAnimationActive = false;
            groove = new GrooveClass();
            ChickenStep1 = false;
            ChickenStep2 = false;
            ChickenStep3 = false;
            ChickenStep4 = false;
            ChickenStep5 = false;
            GameSettings.Current.GamePause = false;
        }
    }

    /// <summary>
    /// Pauses the game and restarts the timer; ignored if the animation is already running.
    /// </summary>
    public void StartChickenAnimation()
    {
        if (!ChickenAnimationActive)
        {
            GameSettings.Current.GamePause = true;

            ChickenTimer = 0f;
            ChickenAnimationActive = true;
        }
    }

    #endregion

    #region button's handlers

    /// <summary>
    /// Picks the mode-label language before any game has been initialised, without touching game
    /// state.
    /// </summary>
    public void GameFirstLoad()
    {
        if (Localisation.GetCurrentLanguage() == Languages.Russian || Localisation.GetCurrentLanguage() == Languages.Ukrainian || Localisation.GetCurrentLanguage() == Languages.Belarusian)
        {
            GameARU.SetActive(true);
            GameBRU.SetActive(true);
            GameAEN.SetActive(false);
            GameBEN.SetActive(false);
        }
        else
        {
            GameAEN.SetActive(true);
            GameBEN.SetActive(true);
            GameARU.SetActive(false);
            GameBRU.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the speed from the score before this catch is added, then adds count, redraws the
    /// display and picks the egg count for the new score's band. From 100 upward, the count drops
    /// back to 3 early in each hundred (to 4 at 800) and rises later in it; for example, 120 gives
    /// 3 and 150 gives 4.
    /// </summary>
    public void IncreaseScore(int count)
    {
        GameSpeed = CalcCurrentSpeed();

        if (Sound.IsEnabled())
            GameObject.Find("catch").audio.Play();

        GameSettings.Current.GameScore += count;
        ShowScore(GameSettings.Current.GameScore);

        var curScore = GameSettings.Current.GameScore;

        if (curScore >= 0 && curScore < 5)
        {
            CurrentEggOnScreenNeeded = 1;
        }

        if (curScore >= 5 && curScore < 10)
        {
            CurrentEggOnScreenNeeded = 2;
        }

        if (curScore >= 10 && curScore < 50)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 50 && curScore < 100)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 100 && curScore < 140)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 140 && curScore < 200)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 200 && curScore < 230)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 230 && curScore < 280)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 280 && curScore < 300)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        if (curScore >= 300 && curScore < 320)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 320 && curScore < 360)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 360 && curScore < 400)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        if (curScore >= 400 && curScore < 410)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 410 && curScore < 460)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 460 && curScore < 500)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        if (curScore >= 500 && curScore < 510)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 510 && curScore < 550)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 550 && curScore < 600)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        if (curScore >= 600 && curScore < 605)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 605 && curScore < 640)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 640 && curScore < 700)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        if (curScore >= 700 && curScore < 705)
        {
            CurrentEggOnScreenNeeded = 3;
        }

        if (curScore >= 705 && curScore < 720)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 720 && curScore < 800)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        if (curScore >= 800 && curScore < 815)
        {
            CurrentEggOnScreenNeeded = 4;
        }

        if (curScore >= 815 && curScore < 999)
        {
            CurrentEggOnScreenNeeded = 5;
        }

        // The bonus fires only on an exact score of 200 or 500, only when at least one point has
        // been lost, and only once per cycle. A count that steps past the exact value does not
        // trigger it.
        if (GameSettings.Current.GameScore == 200 && GameSettings.Current.LifeCount != 6 && !IncreaseOn200)
        {
            StartAddLivesAnimation();
            IncreaseOn200 = true;
        }

        if (GameSettings.Current.GameScore == 500 && GameSettings.Current.LifeCount != 6 && !IncreaseOn500)
        {
            StartAddLivesAnimation();
            IncreaseOn500 = true;
        }

        // Rollover. ShowScore has already drawn the new score; then the score resets to 0, speed
        // drops back to 4, the in-band speed factor grows by 0.2, and GameCountForHiScore counts
        // completed thousands. Resetting here also keeps the hundreds index in CalcCurrentSpeed
        // within 0 to 9 on the next catch.
        if (GameSettings.Current.GameScore >= 1000)
        {
            IncreaseOn200 = false;
            IncreaseOn500 = false;

            GameCountFactor = GameCountFactor + 0.2f;
            GameSpeed = 4f;
            GameSettings.Current.GameCountForHiScore++;
            GameSettings.Current.GameScore = 0;
        }
    }

    /// <summary>
    /// Moves the wolf only while a game runs unpaused and a wolf exists. The pressed sprite is
    /// shown in every state, including pause and game over.
    /// </summary>
    public void ClickRightButtonUp()
    {
        if (!GameSettings.Current.GamePause && GameSettings.Current.GameOn && wolf != null)
        {
            wolf.ShowWolf(WolfPosition.RightUp);
        }
        Debug.Log("Нажимаем правую верхнюю кнопку");

        //anim
        RightBtnUp.SetActive(false);
        RightBtnUpPrs.SetActive(true);
        RightButtonUpIsDown = true;
    }

    /// <summary>
    /// Called by Update every frame while the button is held. It logs on every call but restores
    /// the idle sprite only on the frame of a left mouse release.
    /// </summary>
    public void UnClickRightButtonUp()
    {
        Debug.Log("А теперь отжимаем правую верхнюю кнопку");
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            RightBtnUp.SetActive(true);
            RightBtnUpPrs.SetActive(false);
            RightButtonUpIsDown = false;
        }
    }

    /// <summary>
    /// Same pattern as the right-up button, for the right-down wolf position.
    /// </summary>
    public void ClickRightButtonDown()
    {
        if (!GameSettings.Current.GamePause && GameSettings.Current.GameOn && wolf != null)
        {
            wolf.ShowWolf(WolfPosition.RightDown);
        }

        //anim
        RightBtnDown.SetActive(false);
        RightBtnDownPrs.SetActive(true);
        RightButtonDownIsDown = true;
    }

    public void UnClickRightButtonDown()
    {
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            RightBtnDown.SetActive(true);
            RightBtnDownPrs.SetActive(false);
            RightButtonDownIsDown = false;
        }
    }

    /// <summary>
    /// Same pattern as the right-up button, for the left-up wolf position.
    /// </summary>
    public void ClickLeftButtonUp()
    {
        if (!GameSettings.Current.GamePause && GameSettings.Current.GameOn && wolf != null)
        {
            wolf.ShowWolf(WolfPosition.LeftUp);
        }

        //anim
        LeftBtnUp.SetActive(false);
        LeftBtnUpPrs.SetActive(true);
        LeftButtonUpIsDown = true;
    }

    public void UnClickLeftButtonUp()
    {
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            LeftBtnUp.SetActive(true);
            LeftBtnUpPrs.SetActive(false);
            LeftButtonUpIsDown = false;
        }
    }

    /// <summary>
    /// Same pattern as the right-up button, for the left-down wolf position.
    /// </summary>
    public void ClickLeftButtonDown()
    {
        if (!GameSettings.Current.GamePause && GameSettings.Current.GameOn && wolf != null)
        {
            wolf.ShowWolf(WolfPosition.LeftDown);
        }

        //anim
        LeftBtnDown.SetActive(false);
        LeftBtnDownPrs.SetActive(true);
        LeftButtonDownIsDown = true;
    }

    public void UnClickLeftButtonDown()
    {
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            LeftBtnDown.SetActive(true);
            LeftBtnDownPrs.SetActive(false);
            LeftButtonDownIsDown = false;
        }
    }

    /// <summary>
    /// Starting a game is blocked while a penalty or bonus animation runs, because a running
    /// animation later deducts points, replaces groove and clears the pause.
    /// </summary>
    public void ClickGameAButton()
    {
        if (!ChickenAnimationActive && !EggBrokeAnimationActive && !AddLivesAnimationActive)
        {
            InitialiseGame();
            StartNewGame("A");
        }

        //anim
        GameABtn.SetActive(false);
        GameABtnPrs.SetActive(true);
        GameAButtonIsDown = true;
    }

    /// <summary>
    /// Same release pattern as the direction buttons.
    /// </summary>
    public void UnClickGameAButton()
    {
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            GameABtn.SetActive(true);
            GameABtnPrs.SetActive(false);
            GameAButtonIsDown = false;
        }
    }

    public void ClickGameBButton()
    {
        if (!ChickenAnimationActive && !EggBrokeAnimationActive && !AddLivesAnimationActive)
        {
            InitialiseGame();
            StartNewGame("B");
        }

        //anim
        GameBBtn.SetActive(false);
        GameBBtnPrs.SetActive(true);
        GameBButtonIsDown = true;
    }

    public void UnClickGameBButton()
    {
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            GameBBtn.SetActive(true);
            GameBBtnPrs.SetActive(false);
            GameBButtonIsDown = false;
        }
    }

    /// <summary>
    /// While a game is on and not over, the button toggles pause and the pause menu together. When
    /// no game is on, including after game over, it only toggles the menu based on its current
    /// visibility. The button is ignored during penalty and bonus animations, which hold their own
    /// pause.
    /// </summary>
    public void ClickMenuButton()
    {
        if (!ChickenAnimationActive && !EggBrokeAnimationActive && !AddLivesAnimationActive)
        {
            if (GameSettings.Current.GameOn && !GameSettings.Current.GamePause && !GameSettings.Current.GameOver)
            {
                GameSettings.Current.GamePause = true;
                PauseMenu.SetActive(true);
            }

            else if (GameSettings.Current.GameOn && GameSettings.Current.GamePause && !GameSettings.Current.GameOver)
            {
                GameSettings.Current.GamePause = false;
                PauseMenu.SetActive(false);
            }

            if (!GameSettings.Current.GameOn && !PauseMenu.activeInHierarchy)
            {
                PauseMenu.SetActive(true);
            }
            else if (!GameSettings.Current.GameOn && PauseMenu.activeInHierarchy)
            {
                PauseMenu.SetActive(false);
            }
        }

        //anim
        MenuBtn.SetActive(false);
        MenuBtnPrs.SetActive(true);
        PauseButtonIsDown = true;
    }

    public void UnClickPauseButton()
    {
        if (Input.GetMouseButtonUp(0))
        {
            //anim
            MenuBtn.SetActive(true);
            MenuBtnPrs.SetActive(false);
            PauseButtonIsDown = false;
        }
    }

    /// <summary>
    /// Restores the menu button at once, without waiting for a mouse release.
    /// </summary>
    public void UnClickPauseButtonFromKeyboard()
    {
        //anim
        MenuBtn.SetActive(true);
        MenuBtnPrs.SetActive(false);
        PauseButtonIsDown = false;
    }

    #endregion

    /// <summary>
    /// Hides the first five eggs on each chute, so each array must hold at least five elements.
    /// </summary>
    public void ClearEggsOnScreen()
    {
        for (int i = 0; i < 5; i++)
        {
            LeftUpEggs[i].SetActive(false);
            LeftDownEggs[i].SetActive(false);
            RightUpEggs[i].SetActive(false);
            RightDownEggs[i].SetActive(false);
        }
    }

    /// <summary>
    /// Saves the hi score before zeroing the score, so the previous game's result is kept, then
    /// resets game flags and hides every dynamic sprite. LifeCount is left at 0 here; StartNewGame
    /// sets it to 6.
    /// </summary>
    public void InitialiseGame()
    {
        HiScores.SaveHiScore();

        IncreaseOn200 = false;
        IncreaseOn500 = false;

        GameSettings.Current.GameOn = false;
        GameSettings.Current.GamePause = false;
        GameSettings.Current.GameOver = false;
        GameSettings.Current.CurrentGameType = String.Empty;
        GameSettings.Current.LifeCount = 0;
        GameSettings.Current.GameScore = 0;
        GameSettings.Current.GameCountForHiScore = 0;

        // Stops any blinking icon; the icons themselves are hidden again just below.
        ShowLives(6);

        RabbitTimer = 0f;

        ShowScore(0);

        if (Localisation.GetCurrentLanguage() == Languages.Russian || Localisation.GetCurrentLanguage() == Languages.Ukrainian || Localisation.GetCurrentLanguage() == Languages.Belarusian)
        {
            GameARU.SetActive(true);
            GameBRU.SetActive(true);
            GameAEN.SetActive(false);
            GameBEN.SetActive(false);
        }
        else
        {
            GameARU.SetActive(false);
            GameBRU.SetActive(false);
            GameAEN.SetActive(true);
            GameBEN.SetActive(true);
        }

        ChickenUp0.SetActive(false);
        ChickenUp1.SetActive(false);
        ChickenUp2.SetActive(false);

        for (int i = 0; i < 5; i++)
        {
            LeftUpEggs[i].SetActive(false);
            LeftDownEggs[i].SetActive(false);
            RightUpEggs[i].SetActive(false);
            RightDownEggs[i].SetActive(false);
        }

        WolfRight.SetActive(false);

        HandsRightDown.SetActive(false);
        HandsRightUp.SetActive(false);
        HandsLeftUp.SetActive(false);

        Rabbit.SetActive(false);
        // In CheatMode, RabbitBell0 keeps whatever state it already had.
        if (!GameSettings.Current.CheatMode)RabbitBell0.SetActive(false);
        RabbitBell1.SetActive(false);
        RabbitHand0.SetActive(false);
        RabbitHand1.SetActive(false);

        ChickenRunRight0.SetActive(false);
        ChickenRunRight1.SetActive(false);
        ChickenRunRight2.SetActive(false);
        ChickenRunRight3.SetActive(false);

        ChickenRunLeft0.SetActive(false);
        ChickenRunLeft1.SetActive(false);
        ChickenRunLeft2.SetActive(false);
        ChickenRunLeft3.SetActive(false);

        BrokenEggLeft.SetActive(false);
        BrokenEggRight.SetActive(false);
    }

    /// <summary>
    /// Only "A" and "B" do anything; any other string leaves the game off after InitialiseGame.
    /// Both modes set six points, speed 4 and one egg, show the rabbit, and create a new wolf and
    /// groove. They differ only in the stored game type and in which mode label stays shown.
    /// </summary>
    public void StartNewGame(string type)
    {
        if (type == "A")
        {
            //start game type "A"
            GameSettings.Current.GameOn = true;
            GameSettings.Current.CurrentGameType = "A";
            GameSettings.Current.LifeCount = 6;

            GameSpeed = 4f;
            CurrentEggOnScreenNeeded = 1;

            Rabbit.SetActive(true);
            RabbitVisible = true;
            RabbitHand0.SetActive(true);

            wolf = new WolfClass();
            groove = new GrooveClass();

            // Only the current language's label pair changes here; InitialiseGame has already hid
            // the other language's labels.
            if (Localisation.GetCurrentLanguage() == Languages.Russian || Localisation.GetCurrentLanguage() == Languages.Ukrainian || Localisation.GetCurrentLanguage() == Languages.Belarusian)
            {
                GameARU.SetActive(true);
                GameBRU.SetActive(false);
            }
            else
            {
                GameAEN.SetActive(true);
                GameBEN.SetActive(false);
            }

            groove = new GrooveClass();

        }

        if (type == "B")
        {
            //start game type "B"
            GameSettings.Current.GameOn = true;
            GameSettings.Current.CurrentGameType = "B";
            GameSettings.Current.LifeCount = 6;

            GameSpeed = 4f;
            CurrentEggOnScreenNeeded = 1;

            Rabbit.SetActive(true);
            RabbitVisible = true;
            RabbitHand0.SetActive(true);

            wolf = new WolfClass();

            if (Localisation.GetCurrentLanguage() == Languages.Russian || Localisation.GetCurrentLanguage() == Languages.Ukrainian || Localisation.GetCurrentLanguage() == Languages.Belarusian)
            {
                GameARU.SetActive(false);
                GameBRU.SetActive(true);
            }
            else
            {
                GameAEN.SetActive(false);
                GameBEN.SetActive(true);
            }

            groove = new GrooveClass();

        }
    }

    /// <summary>
    /// Scores outside 0 to 1000 leave the display unchanged. Otherwise the score is zero-padded to
    /// four characters and each character becomes one digit; for example, 57 becomes "0057", which
    /// gives 0, 0, 5 and 7 for Digit1 to Digit4.
    /// </summary>
    public void ShowScore(int curScore)
    {
        if (curScore >= 0 && curScore <= 1000)
        {
            var digit = new int[4];

            string s = String.Format("{0:0000}", curScore);

            digit[0] = int.Parse(s.Substring(0, 1));
            digit[1] = int.Parse(s.Substring(1, 1));
            digit[2] = int.Parse(s.Substring(2, 1));
            digit[3] = int.Parse(s.Substring(3, 1));

            ShowDigit(1, digit[0]);
            ShowDigit(2, digit[1]);
            ShowDigit(3, digit[2]);
            ShowDigit(4, digit[3]);
        }
    }

    /// <summary>
    /// Hides every sprite in the chosen position's array, then shows the one at index Value.
    /// DigitNumber must be 1 to 4 and Value must be 0 to 9.
    /// </summary>
    void ShowDigit(int DigitNumber, int Value)
    {
        GameObject[] currentNumberArray = new GameObject[10];

        switch (DigitNumber)
        {
            case 1: 
                currentNumberArray = Digit1;
                break;
            case 2:
                currentNumberArray = Digit2;
                break;
            case 3:
                currentNumberArray = Digit3;
                break;
            case 4:
                currentNumberArray = Digit4;
                break;
        }

        foreach (GameObject num in currentNumberArray)
        {
            num.SetActive(false);
        }

        currentNumberArray[Value].SetActive(true);
    }
}
