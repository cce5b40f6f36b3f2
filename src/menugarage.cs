/*
 * Runs the garage screen and its upgrade shop for a car game. Start reads saved levels, counts and
 * paint from PlayerPrefs and applies them to the car controller, the wheel objects and the
 * material. The upgrade and exchange buttons spend money.crystal1 or money.money1, change the car
 * at once and save the new values. Each frame, Update redraws the counters and uses the garage
 * flag and the three pop-up flags nocoins, coins_buy and exchange to choose which UI, panel and
 * camera view are shown. button_garage_enter and button_back switch between garage and driving by
 * flipping garage and buttongarage and reconfiguring the camera, controls and culling mask.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class menugarage : MonoBehaviour
{
    /// <summary>
    /// Driven car whose RCCCarControllerV2 and evacuation components are reconfigured on every
    /// upgrade and mode switch; car01garage is the separate model posed in the garage.
    /// </summary>
    public GameObject car01;
    public GameObject car01garage;
    /// <summary>
    /// Update moves this between two fixed poses to give the garage camera its two views.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Camera target while in the garage; button_back sets the target back to car01.
    /// </summary>
    public GameObject cargarage;
    public GameObject mobileControl;
    public GameObject wheels0;
    public GameObject wheels1;
    public GameObject wheels2;
    public GameObject wheels0garage;
    public GameObject wheels1garage;
    public GameObject wheels2garage;
    public Camera camera;
    public GameObject garage_light;
    public GameObject blackout;
    public Material car01mat;
    public GameObject Day_light_for_garage;

    public GameObject Button_turn_cam_left;
    public GameObject Button_turn_cam_right;

    /// <summary>
    /// Update overwrites this from money.crystal1 every frame, so after the first frame it mirrors
    /// the crystal count rather than the "coins" key Start loads.
    /// </summary>
    public static float coins = 0;
    /// <summary>
    /// Upgrade levels, loaded by Start as floats and compared by exact equality. Engine and
    /// transmission go from 0 to 3, wheels from 0 to 2.
    /// </summary>
    public static float EngineLvl;
    public static float TransLvl;
    public static float WheelLvl;
    public static float ColorLvl;

    /// <summary>
    /// Torque written to the car controller for engine levels 0 to 3, set per scene in the Unity
    /// Inspector.
    /// </summary>
    public float EngineTorqueLvl_0;
    public float EngineTorqueLvl_1;
    public float EngineTorqueLvl_2;
    public float EngineTorqueLvl_3;

    /// <summary>
    /// Max speed written to the controller for transmission levels 0 to 3.
    /// </summary>
    public float MaxSpeedLvl_0;
    public float MaxSpeedLvl_1;
    public float MaxSpeedLvl_2;
    public float MaxSpeedLvl_3;

    /// <summary>
    /// Update turns one of these on and the other off each frame, depending on garage.
    /// </summary>
    public GameObject ui_game;
    public GameObject ui_garage;
    /// <summary>
    /// Pop-ups that Update shows from nocoins, coins_buy and exchange while in the garage.
    /// </summary>
    public GameObject panel_addcoins;
    public GameObject panel_addcoins_watchvideo;
    public GameObject panel_exchange;
    /// <summary>
    /// Price panels, hidden once the matching part reaches its top level.
    /// </summary>
    public GameObject panel_engine_price;
    public GameObject panel_trans_price;
    public GameObject panel_wheel_price;


    /// <summary>
    /// Update fills one of these labels and blanks the other, depending on whether money.money1
    /// covers the 1000-money exchange.
    /// </summary>
    public Text exchange_text_ok;
    public Text exchange_text_no_money;

    public Text killmeter_text;
    public Text money_text;
    public Text crystal_text;

    public Text money_menu_text;
    public Text crystal_menu_text;

    public Text engine_price_text;
    public Text engine_lvl_text;
    public Text trans_price_text;
    public Text trans_lvl_text;
    public Text wheel_price_text;
    public Text wheel_lvl_text;
    public Text color_price_text;


    public AudioClip click;


    /// <summary>
    /// True while the player is in the garage; Update reapplies the full garage setup every frame
    /// while it holds.
    /// </summary>
    public bool garage = false;
    /// <summary>
    /// Always set opposite to garage; Update shows the game UI while it is true.
    /// </summary>
    private bool buttongarage = true;

    /// <summary>
    /// Set by the buy methods when crystals fall short, which opens the add-coins pop-up. Cleared
    /// by button_addcoins_ok, button_addcoins_no and Start.
    /// </summary>
    public static bool nocoins = false;
    /// <summary>
    /// Set by button_addcoins_ok to show the watch-video pop-up; cleared only here in Start and in
    /// button_addcoins_no.
    /// </summary>
    private bool coins_buy = false;
    private bool exchange = false;

    private bool pause_game;

    /// <summary>
    /// Per-press guard for the buy methods: set at the start of each press and cleared by whichever
    /// branch acts first, so one press performs at most one purchase or shortage check.
    /// </summary>
    private bool action_buy_upgrade = false;

    /// <summary>
    /// True only from Start until the first button_back, which then skips setting
    /// rotator_reclam.reclam_on_hard once.
    /// </summary>
    private bool first_no_ads;

    /// <summary>
    /// Loaded in Start and shown on the kill meter by Update.
    /// </summary>
    public static float killed_zombies;


    /// <summary>
    /// Draws each channel independently and uniformly from 0 to 1; this Color constructor sets
    /// alpha to 1.
    /// </summary>
    private Color RandomColour()
    {
        var r = UnityEngine.Random.value;  // 0~1  
        var g = UnityEngine.Random.value;
        var b = UnityEngine.Random.value;

        return new Color(r, g, b);
    }



    /// <summary>
    /// Restores saved progress and starts the scene inside the garage. The upgrade buttons later
    /// change the same controller fields this method sets.
    /// </summary>
    void Start()
    {

        turn_target_camera_garage = true;
        



        // Each saved value falls back to 0 when its key is missing, as on a first run. The coins
        // value read here is replaced by money.crystal1 on the first Update.
        if (PlayerPrefs.HasKey("coins"))
        {
            coins = PlayerPrefs.GetFloat("coins");
            
        }
        else
        {
            coins = 0;
        }




        if (PlayerPrefs.HasKey("EngineLVL"))
        {
            EngineLvl = PlayerPrefs.GetFloat("EngineLVL");
        }
        else
        {
            EngineLvl = 0;
        }

        if (PlayerPrefs.HasKey("TransLVL"))
        {
            TransLvl = PlayerPrefs.GetFloat("TransLVL");
        }
        else
        {
            TransLvl = 0;
        }

        if (PlayerPrefs.HasKey("WheelLVL"))
        {
            WheelLvl = PlayerPrefs.GetFloat("WheelLVL");
        }
        else
        {
            WheelLvl = 0;
        }

        if (PlayerPrefs.HasKey("ColorLVL"))
        {
            ColorLvl = PlayerPrefs.GetFloat("ColorLVL");
        }
        else
        {
            ColorLvl = 0;
        }

        // A bought colour is put back. Before the first repaint the material keeps its own.
        if (PlayerPrefs.HasKey("ColorR"))
        {
            car01mat.color = new Color(PlayerPrefs.GetFloat("ColorR"), PlayerPrefs.GetFloat("ColorG"), PlayerPrefs.GetFloat("ColorB"));
        }

        // Starts in garage mode; from the first frame, Update applies the rest of the garage setup
        // (UI, frozen car, camera target).
        garage = true;
        buttongarage = false;


        first_no_ads = true;
        // Garage culling mask, light and damping. button_garage_enter sets the same three, and
        // button_back swaps them for the game values.
        camera.cullingMask = 65568;
        Day_light_for_garage.SetActive(true);
        camera.GetComponent<SmoothFollow>().rotationDamping = 1;

        if (PlayerPrefs.HasKey("killed_zombies"))
        {
            killed_zombies = PlayerPrefs.GetFloat("killed_zombies");
        }
        else
        {
            killed_zombies = 0;
        }




        // Turned off here, but Update switches it on again on the first frame because garage is
        // true.
        garage_light.SetActive(false);

        panel_addcoins.SetActive(false);
        panel_exchange.SetActive(false);
        panel_addcoins_watchvideo.SetActive(false);

        // No pop-up is open at start; nocoins is static and would otherwise keep its value from an
        // earlier load of the scene.
        nocoins = false;
        coins_buy = false;
        exchange = false;

        pause_game = false;


        // Fixed garage pose of the display model; a later upgrade purchase sets its y to -23.75.
        car01garage.transform.localPosition = new Vector3(613.54f, -23.94f, -758.03f);





        // Spawns a copy of the blackout prefab at the origin; button_garage_enter and button_back
        // spawn another on each switch.
        Instantiate(blackout, new Vector3(0, 0, 0), Quaternion.identity);

        // Garage camera start position, the same one button_garage_enter uses.
        camera.transform.localPosition = new Vector3(630, -21, -756);

        // Levels are matched by exact equality. A saved value outside 0 to 3 matches no case, and
        // the controller keeps its own torque.
        if (EngineLvl == 0)
        {
            car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_0;
        }
        if (EngineLvl == 1)
        {
            car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_1;
        }
        if (EngineLvl == 2)
        {
            car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_2;
        }
        if (EngineLvl == 3)
        {
            car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_3;
        }

        // Same mapping from transmission level to maxspeed.
        if (TransLvl == 0)
        {
            car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_0;
        }
        if (TransLvl == 1)
        {
            car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_1;
        }
        if (TransLvl == 2)
        {
            car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_2;
        }
        if (TransLvl == 3)
        {
            car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_3;
        }

        // Wheel level N points the controller's four wheel transforms at set N and shows only
        // wheelsN and wheelsNgarage. A value other than 0, 1 or 2 changes none of them.
        if (WheelLvl == 0)
        {
            car01.GetComponent<RCCCarControllerV2>().FrontLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().FLWheelTransform0;
            car01.GetComponent<RCCCarControllerV2>().FrontRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().FRWheelTransform0;
            car01.GetComponent<RCCCarControllerV2>().RearLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().RLWheelTransform0;
            car01.GetComponent<RCCCarControllerV2>().RearRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().RRWheelTransform0;

            wheels0.SetActive(true);
            wheels1.SetActive(false);
            wheels2.SetActive(false);

            wheels0garage.SetActive(true);
            wheels1garage.SetActive(false);
            wheels2garage.SetActive(false);


        }

        if (WheelLvl == 1)
        {
            car01.GetComponent<RCCCarControllerV2>().FrontLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().FLWheelTransform1;
            car01.GetComponent<RCCCarControllerV2>().FrontRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().FRWheelTransform1;
            car01.GetComponent<RCCCarControllerV2>().RearLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().RLWheelTransform1;
            car01.GetComponent<RCCCarControllerV2>().RearRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().RRWheelTransform1;

            wheels0.SetActive(false);
            wheels1.SetActive(true);
            wheels2.SetActive(false);

            wheels0garage.SetActive(false);
            wheels1garage.SetActive(true);
            wheels2garage.SetActive(false);
        }

        if (WheelLvl == 2)
        {
            car01.GetComponent<RCCCarControllerV2>().FrontLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().FLWheelTransform2;
            car01.GetComponent<RCCCarControllerV2>().FrontRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().FRWheelTransform2;
            car01.GetComponent<RCCCarControllerV2>().RearLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().RLWheelTransform2;
            car01.GetComponent<RCCCarControllerV2>().RearRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().RRWheelTransform2;

            wheels0.SetActive(false);
            wheels1.SetActive(false);
            wheels2.SetActive(true);

            wheels0garage.SetActive(false);
            wheels1garage.SetActive(false);
            wheels2garage.SetActive(true);
        }

    }

    /// <summary>
    /// Runs every frame and refreshes the counters, the garage camera pose and which UI and pop-ups
    /// are active. The other methods only need to set flags to change the screen.
    /// </summary>
    void Update()
    {





        coins = money.crystal1;
        // Money is floored for display, so 1234.7 shows as 1234, while crystals are shown as
        // stored. Adding string.Empty turns the number into text.
        money_text.text = Mathf.Floor(money.money1) + string.Empty;
        crystal_text.text = money.crystal1 + string.Empty;

        money_menu_text.text = "x " + Mathf.Floor(money.money1);
        crystal_menu_text.text = "x " + money.crystal1;

		killmeter_text.text = "  Zombie killed: " + killed_zombies;

        // While any pop-up flag is set, both camera-turn buttons are hidden and the target keeps
        // its last pose.
        if (nocoins || coins_buy || exchange)
        {
            Button_turn_cam_left.SetActive(false);
            Button_turn_cam_right.SetActive(false);
        }
		else 
        {
            // Places the camera target at one of two fixed garage poses and offers only the button
            // that leads to the other pose.
            if (turn_target_camera_garage)
            {
                target.transform.localPosition = new Vector3(612.59f, -24.67f, -757.19f);
                target.transform.rotation = Quaternion.Euler(3.3f, -37.46f, 0);

                Button_turn_cam_left.SetActive(false);
                Button_turn_cam_right.SetActive(true);
            }
            else
            {
                target.transform.localPosition = new Vector3(612, -25.31f, -758.88f);
				target.transform.rotation = Quaternion.Euler(9f, -97.92f, 0);

                Button_turn_cam_left.SetActive(true);
                Button_turn_cam_right.SetActive(false);
            }
        }





        // Start, button_garage_enter and button_back always set buttongarage opposite to garage,
        // so the garage branch below settles the final UI.
        if (buttongarage)
        {

            ui_game.SetActive(true);
            ui_garage.SetActive(false);


        }


		if (garage)
        {


            garage_light.SetActive(true);
            ui_garage.SetActive(true);
            ui_game.SetActive(false);


            // Applied every frame while garage is true: time runs at normal speed, the car cannot
            // be driven, the camera follows cargarage and the mobile controls are hidden. A pause
            // from button_pause is undone here on the next frame.
            pause_game = false;
            Time.timeScale = 1.0F;
            car01.GetComponent<evacuation>().evac = false;
            camera.GetComponent<RCCCamManager>().camerachange = false;
            camera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
            car01.GetComponent<RCCCarControllerV2>().canControl = false;
            car01.GetComponent<RCCCarControllerV2>().mobileController = false;
            camera.GetComponent<RCCCamManager>().enabled = true;
            camera.GetComponent<RCCCamManager>().target = cargarage;
            mobileControl.SetActive(false);




            // The price text shows the crystal cost of the next level, which is the level plus one
            // (level 0 shows "1", level 2 shows "3"), matching button_engine_lvl. At level 3 the
            // price panel is hidden and only the level is shown.
            if (EngineLvl == 0)
            {
                panel_engine_price.SetActive(true);
                engine_price_text.text = "1";
                engine_lvl_text.text = "0";
            }
            if (EngineLvl == 1)
            {
                panel_engine_price.SetActive(true);
                engine_price_text.text = "2";
                engine_lvl_text.text = "1";
            }
            if (EngineLvl == 2)
            {
                panel_engine_price.SetActive(true);
                engine_price_text.text = "3";
                engine_lvl_text.text = "2";
            }
            if (EngineLvl == 3)
            {
                panel_engine_price.SetActive(false);
                engine_lvl_text.text = "3";
            }

            if (TransLvl == 0)
            {
                panel_trans_price.SetActive(true);
                trans_price_text.text = "1";
                trans_lvl_text.text = "0";
            }
            if (TransLvl == 1)
            {
                panel_trans_price.SetActive(true);
                trans_price_text.text = "2";
                trans_lvl_text.text = "1";
            }
            if (TransLvl == 2)
            {
                panel_trans_price.SetActive(true);
                trans_price_text.text = "3";
                trans_lvl_text.text = "2";
            }
            if (TransLvl == 3)
            {
                panel_trans_price.SetActive(false);
                trans_lvl_text.text = "3";
            }

            // Wheels top out at level 2, so their price panel hides there.
            if (WheelLvl == 0)
            {
                panel_wheel_price.SetActive(true);
                wheel_price_text.text = "1";
                wheel_lvl_text.text = "0";
            }
            if (WheelLvl == 1)
            {
                panel_wheel_price.SetActive(true);
                wheel_price_text.text = "2";
                wheel_lvl_text.text = "1";
            }
            if (WheelLvl == 2)
            {
                panel_wheel_price.SetActive(false);
                wheel_lvl_text.text = "2";
            }





            // The repaint price is fixed at 1, matching what button_color_lvl charges.
            color_price_text.text = "1";





            // The three checks run in order, and each hides the other panels. If several flags are
            // set, the last one wins: exchange, then coins_buy, then nocoins.
            if (nocoins == true)
            {
                panel_addcoins.SetActive(true);
                panel_exchange.SetActive(false);
                panel_addcoins_watchvideo.SetActive(false);
            }

            if (coins_buy == true)
            {
                panel_addcoins.SetActive(false);
                panel_exchange.SetActive(false);
                panel_addcoins_watchvideo.SetActive(true);
            }

            if (exchange == true)
            {
                panel_addcoins.SetActive(false);
                panel_exchange.SetActive(true);
                panel_addcoins_watchvideo.SetActive(false);


                // Only the labels change here; button_exchange_ok makes the trade, using the same
                // 1000 threshold.
                if (money.money1 >= 1000)
                {
                    

                    exchange_text_ok.text = "OK";
                    exchange_text_no_money.text = string.Empty;
                }
                else
                {
                    
                    exchange_text_ok.text = string.Empty;
                    exchange_text_no_money.text = "no money";
                }
            }


            

        }

        else
        {

            // Outside the garage the game UI is shown and the garage light is off; the pop-up
            // panels are left as they are.
            ui_garage.SetActive(false);
            ui_game.SetActive(true);
            garage_light.SetActive(false);


        }



    }




    /// <summary>
    /// Switches back to the garage. Unlike Start, it reloads nothing from PlayerPrefs; from the
    /// next frame Update applies the frozen car, the garage UI and the camera target.
    /// </summary>
    public void button_garage_enter()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();


        garage = true;
        buttongarage = false;


        camera.transform.localPosition = new Vector3(630, -21, -756);

        Instantiate(blackout, new Vector3(0, 0, 0), Quaternion.identity);



        camera.cullingMask = 65568;
        Day_light_for_garage.SetActive(true);
        camera.GetComponent<SmoothFollow>().rotationDamping = 1;

        

    }


    /// <summary>
    /// Leaves the garage for driving and restores the controls, camera and culling mask that the
    /// garage state replaced.
    /// </summary>
    public void button_back()
    {


        // Ignored while the add-coins or watch-video pop-up is open; an open exchange pop-up does
        // not block it.
        if (!nocoins & !coins_buy)
        {

            GetComponent<AudioSource>().clip = click;
            GetComponent<AudioSource>().Play();
            Instantiate(blackout, new Vector3(0, 0, 0), Quaternion.identity);

            // Driving-view camera position.
            camera.transform.localPosition = new Vector3(610, 20, -851);

            // Reverses what Update sets each frame in the garage. Once garage is false, Update's
            // else branch leaves these values alone.
            car01.GetComponent<evacuation>().evac = true;
            camera.GetComponent<RCCCamManager>().camerachange = true;
            car01.GetComponent<RCCCarControllerV2>().canControl = true;
            car01.GetComponent<RCCCarControllerV2>().mobileController = true;
            camera.GetComponent<RCCCamManager>().enabled = true;
            camera.GetComponent<RCCCamManager>().target = car01;

            garage = false;
            buttongarage = true;
            mobileControl.SetActive(true);

            // The first exit after Start only clears first_no_ads; every later exit sets
            // rotator_reclam.reclam_on_hard.
            if (first_no_ads)
            {
                first_no_ads = false;
            }
            else
            {
                rotator_reclam.reclam_on_hard = true;
            }




            // The game-view mask and a damping of 3 replace the garage values set by Start and
            // button_garage_enter.
            camera.cullingMask = 65335;
            Day_light_for_garage.SetActive(false);
            camera.GetComponent<SmoothFollow>().rotationDamping = 3;

        }



    }

    /// <summary>
    /// True selects the first garage view, with only the right-turn button shown; false selects the
    /// second view, with only the left-turn button. Start sets it to true.
    /// </summary>
    bool turn_target_camera_garage;
    /// <summary>
    /// Selects the first garage view; Update moves the target and swaps the buttons on the next
    /// frame.
    /// </summary>
    public void button_turn_cam_left()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();

        turn_target_camera_garage = true;
    }

    /// <summary>
    /// Selects the second garage view.
    /// </summary>
    public void button_turn_cam_right()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();

        turn_target_camera_garage = false;
    }

    /// <summary>
    /// Sets exchange so that Update opens the exchange pop-up and fills its labels from the current
    /// money.
    /// </summary>
    public void button_exchange_open()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();

        exchange = true;


    }

    /// <summary>
    /// Trades 1000 money for 1 crystal and saves both. With 2500 money, presses leave 1500, then
    /// 500, and a third press does nothing: no click plays and the pop-up stays open with Update's
    /// "no money" label.
    /// </summary>
    public void button_exchange_ok()
    {

        if (money.money1 >= 1000)
        {
            GetComponent<AudioSource>().clip = click;
            GetComponent<AudioSource>().Play();

            money.money1 -= 1000;
            money.crystal1 += 1;

            PlayerPrefs.SetFloat("money_save", money.money1);
            PlayerPrefs.SetFloat("crystal_save", money.crystal1);
            // Hiding the panel and clearing exchange together keeps Update from reopening it on
            // the next frame.
            panel_exchange.SetActive(false);

            exchange = false;
        }
        else
        {


        }



    }

    /// <summary>
    /// Clears nocoins and sets coins_buy, so Update shows the watch-video pop-up in place of the
    /// add-coins one.
    /// </summary>
    public void button_addcoins_ok()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();

        coins_buy = true;
        nocoins = false;

    }



    /// <summary>
    /// Clears every pop-up flag and hides all three panels at once. Because coins_buy is cleared
    /// only here and in Start, this is how the watch-video pop-up closes.
    /// </summary>
    public void button_addcoins_no()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();


        coins_buy = false;
        nocoins = false;

        exchange = false;

        panel_addcoins.SetActive(false);
        panel_addcoins_watchvideo.SetActive(false);
        panel_exchange.SetActive(false);
    }

    /// <summary>
    /// Only raises rotator_reclam.reclam_money_on; the pop-up stays open and no crystals are added
    /// here.
    /// </summary>
    public void button_addcoins_watch()
    {
        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();

        rotator_reclam.reclam_money_on = true;


    }

    /// <summary>
    /// Toggles Time.timeScale between 1 and 0 and raises rotator_reclam.reclam_on_easy on every
    /// press. While garage is true, Update resets the scale to 1 and pause_game to false each
    /// frame.
    /// </summary>
    public void button_pause()
    {

        GetComponent<AudioSource>().clip = click;
        GetComponent<AudioSource>().Play();


        rotator_reclam.reclam_on_easy = true;

        if (pause_game)
        {
            Time.timeScale = 1.0F;
            pause_game = false;
        }
        else
        {
            Time.timeScale = 0.0F;
            pause_game = true;
        }





    }


    /// <summary>
    /// Buys the next engine level for the level plus one in crystals (1, 2, then 3), applies the
    /// matching torque at once and saves the level and crystal count. A press does nothing at level
    /// 3 or while a pop-up flag is set.
    /// </summary>
    public void button_engine_lvl()
    {

        // The level blocks below are checked in rising order, and each acting branch clears this
        // guard, so a press moves at most one level. With EngineLvl 0 and 6 crystals, the first
        // block buys level 1 and leaves 5, and the level-1 block is then skipped. Without the
        // clearing, the same press would run on to level 3 and spend all 6.
        action_buy_upgrade = true;



        if (EngineLvl == 0 && action_buy_upgrade == true)
        {


            // Both pop-up flags must be clear; if either is set, neither branch runs and the press
            // changes nothing.
            if (money.crystal1 >= 1 && nocoins == false && coins_buy == false)
            {
                EngineLvl = 1;
                car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_1;

                money.crystal1 -= 1;
                // Raises the garage model to y -23.75 from the -23.94 set in Start, keeping its
                // current x and z.
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);


                PlayerPrefs.SetFloat("EngineLVL", EngineLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            // Runs only when the purchase above did not happen (the guard is still true) and
            // crystals are at most the cost minus one. It then opens the add-coins pop-up through
            // nocoins; for example, 0 crystals at level 0 sets nocoins.
            if (money.crystal1 <= 0 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

        }



        // Same pattern for level 1 to 2, at a cost of 2 crystals.
        if (EngineLvl == 1 && action_buy_upgrade == true)
        {

            if (money.crystal1 >= 2 && nocoins == false && coins_buy == false)
            {
                EngineLvl = 2;
                car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_2;

                money.crystal1 -= 2;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("EngineLVL", EngineLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;


                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 1 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }
        }


        if (EngineLvl == 2 && action_buy_upgrade == true)
        {

            if (money.crystal1 >= 3 && nocoins == false && coins_buy == false)
            {
                EngineLvl = 3;
                car01.GetComponent<RCCCarControllerV2>().engineTorque = EngineTorqueLvl_3;

                money.crystal1 -= 3;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("EngineLVL", EngineLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 2 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

        }


        // Top level: only the guard is cleared, so nothing is bought.
        if (EngineLvl == 3 && action_buy_upgrade == true)
        {

            action_buy_upgrade = false;
        }

    }




    /// <summary>
    /// Same scheme as button_engine_lvl for the transmission: it writes MaxSpeedLvl_N to maxspeed
    /// and saves under "TransLVL".
    /// </summary>
    public void button_trans_lvl()
    {

        action_buy_upgrade = true;

        if (TransLvl == 0 && action_buy_upgrade == true)
        {


            if (money.crystal1 >= 1 && nocoins == false && coins_buy == false)
            {
                TransLvl = 1;
                car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_1;

                money.crystal1 -= 1;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("TransLVL", TransLvl);


                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 0 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

        }



        if (TransLvl == 1 && action_buy_upgrade == true)
        {

            if (money.crystal1 >= 2 && nocoins == false && coins_buy == false)
            {
                TransLvl = 2;
                car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_2;

                money.crystal1 -= 2;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("TransLVL", TransLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;


                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 1 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }
        }


        if (TransLvl == 2 && action_buy_upgrade == true)
        {

            if (money.crystal1 >= 3 && nocoins == false && coins_buy == false)
            {
                TransLvl = 3;
                car01.GetComponent<RCCCarControllerV2>().maxspeed = MaxSpeedLvl_3;

                money.crystal1 -= 3;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("TransLVL", TransLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;


                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 2 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

        }


        if (TransLvl == 3 && action_buy_upgrade == true)
        {

            action_buy_upgrade = false;
        }

    }

    /// <summary>
    /// Same scheme for the wheels, with two steps (0 to 1 for 1 crystal, 1 to 2 for 2). Each step
    /// points the controller's four wheel transforms at set N and shows the matching wheel objects
    /// in the game and the garage.
    /// </summary>
    public void button_wheel_lvl()
    {

        action_buy_upgrade = true;

        if (WheelLvl == 0 && action_buy_upgrade == true)
        {


            if (money.crystal1 >= 1 && nocoins == false && coins_buy == false)
            {
                WheelLvl = 1;
                car01.GetComponent<RCCCarControllerV2>().FrontLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().FLWheelTransform1;
                car01.GetComponent<RCCCarControllerV2>().FrontRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().FRWheelTransform1;
                car01.GetComponent<RCCCarControllerV2>().RearLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().RLWheelTransform1;
                car01.GetComponent<RCCCarControllerV2>().RearRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().RRWheelTransform1;

                wheels0.SetActive(false);
                wheels1.SetActive(true);
                wheels2.SetActive(false);

                wheels0garage.SetActive(false);
                wheels1garage.SetActive(true);
                wheels2garage.SetActive(false);


                money.crystal1 -= 1;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("WheelLVL", WheelLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 0 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }
        }


        if (WheelLvl == 1 && action_buy_upgrade == true)
        {

            if (money.crystal1 >= 2 && nocoins == false && coins_buy == false)
            {
                WheelLvl = 2;
                car01.GetComponent<RCCCarControllerV2>().FrontLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().FLWheelTransform2;
                car01.GetComponent<RCCCarControllerV2>().FrontRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().FRWheelTransform2;
                car01.GetComponent<RCCCarControllerV2>().RearLeftWheelTransform = car01.GetComponent<RCCCarControllerV2>().RLWheelTransform2;
                car01.GetComponent<RCCCarControllerV2>().RearRightWheelTransform = car01.GetComponent<RCCCarControllerV2>().RRWheelTransform2;

                wheels0.SetActive(false);
                wheels1.SetActive(false);
                wheels2.SetActive(true);

                wheels0garage.SetActive(false);
                wheels1garage.SetActive(false);
                wheels2garage.SetActive(true);


                money.crystal1 -= 2;
                car01garage.transform.localPosition = new Vector3(car01garage.transform.position.x, -23.75f, car01garage.transform.position.z);

                PlayerPrefs.SetFloat("WheelLVL", WheelLvl);

                PlayerPrefs.SetFloat("crystal_save", money.crystal1);


                rotator_reclam.reclam_on_easy = true;


                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }

            if (money.crystal1 <= 1 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
            {
                nocoins = true;

                GetComponent<AudioSource>().clip = click;
                GetComponent<AudioSource>().Play();

                action_buy_upgrade = false;
            }
        }


        // Level 2 is the top level for wheels.
        if (WheelLvl == 2 && action_buy_upgrade == true)
        {
            action_buy_upgrade = false;
        }

    }

    public void button_color_lvl()
    {

        // A successful repaint clears this guard. With 1 crystal the repaint leaves 0, and without
        // the cleared guard the check below would also open the add-coins pop-up.
        action_buy_upgrade = true;

        // A repaint costs 1 crystal every time and has no cap. Only the shared material colour
        // changes. The colour is saved with the crystals, and Start puts it back; no level key is
        // saved, so ColorLvl keeps whatever Start loaded.
        if (money.crystal1 >= 1 && nocoins == false && coins_buy == false)
        {

            rotator_reclam.reclam_on_easy = true;

            GetComponent<AudioSource>().clip = click;
            GetComponent<AudioSource>().Play();


            car01mat.color = RandomColour();


            money.crystal1 -= 1;


            // Start reads these channels back into car01mat. Alpha is not saved, and Start's Color
            // constructor uses 1.
            PlayerPrefs.SetFloat("ColorR", car01mat.color.r);
            PlayerPrefs.SetFloat("ColorG", car01mat.color.g);
            PlayerPrefs.SetFloat("ColorB", car01mat.color.b);
            PlayerPrefs.SetFloat("crystal_save", money.crystal1);


            action_buy_upgrade = false;
        }

        if (money.crystal1 <= 0 && nocoins == false && coins_buy == false && action_buy_upgrade == true)
        {
            nocoins = true;

            GetComponent<AudioSource>().clip = click;
            GetComponent<AudioSource>().Play();

            action_buy_upgrade = false;
        }

    }


}
