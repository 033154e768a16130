/*
 * Runs the in-maze mood prompts and the eight mood keys. While the stopwatch runs, pressing 1 to 8
 * (top row or keypad) shows one mood panel and locks that key for the rest of the maze. It also
 * closes the shared canPressNum gate until a 12-second coroutine reopens it. The zone-1 and time
 * prompts also close the gate while they show and reopen it when they hide. The yes/no marks
 * mirror the gate every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class GameManager : MonoBehaviour
{
    public GameObject MazeCompleteUI;


    // Variables for empathy
    bool MouseEmpathyIsActive;
    public GameObject EmpathyMouseUI;

    /// <summary>
    /// Static so stopwatch can read it: true while the zone-1 text shows, which holds off the time
    /// prompt and the delayed key re-enable.
    /// </summary>
    public static bool ZoneEmpathyIsActive;
    public GameObject EmpathyZoneUI;

    /// <summary>
    /// Set on the first zone-1 entry and never cleared here, so that text shows at most once per
    /// GameManager instance.
    /// </summary>
    bool textOnlyOnce;

    public static bool ZoneEmpathy2IsActive;
    public GameObject EmpathyZone2UI;

    /// <summary>
    /// Shared gate for all mood keys. Key presses, the zone-1 text, the time prompt and Start close
    /// it. Prompt hides, the delayed coroutine and stopwatch.StartTimer open it.
    /// </summary>
    public static bool canPressNum;


    /// <summary>
    /// One flag per mood key, set on that key's first accepted press and kept until the next Start,
    /// so each key counts once per maze; stopwatch checks whether any is set.
    /// </summary>
    public static bool ButtonEmpathy1IsActive;
    public static bool ButtonEmpathy2IsActive;
    public static bool ButtonEmpathy3IsActive;
    public static bool ButtonEmpathy4IsActive;
    public static bool ButtonEmpathy5IsActive;
    public static bool ButtonEmpathy6IsActive;
    public static bool ButtonEmpathy7IsActive;
    public static bool ButtonEmpathy8IsActive;
    public GameObject CalmUI;
    public Button CalmButton;
    public GameObject RelaxedUI;
    public Button RelaxedButton;
    public GameObject CheerfulUI;
    public Button CheerfulButton;
    public GameObject ExcitedUI;
    public Button ExcitedButton;
    public GameObject SadUI;
    public Button SadButton;
    public GameObject BoredUI;
    public Button BoredButton;
    public GameObject TenseUI;
    public Button TenseButton;
    public GameObject IrritatedUI;
    public Button IrritatedButton;

    /// <summary>
    /// checkIfCanBePressed shows exactly one of these two, following canPressNum.
    /// </summary>
    public GameObject yesMark;
    public GameObject noMark;

    /// <summary>
    /// Only reveals the completion panel; it neither stops the stopwatch nor changes scene.
    /// </summary>
    public void levelComplete()
    {
        MazeCompleteUI.SetActive(true);
        Debug.Log("Maze complete");
    }

    void Start()
    {
        // An unset "FOV" reads 75, the same default as getSettings; Settings.setFOV writes it.
        int fov = PlayerPrefs.GetInt("FOV", 75);
        Debug.Log(fov);
        Camera.main.fieldOfView = fov;


        // These flags are static and keep their values across scene loads, so they are cleared
        // here; otherwise a key used in an earlier maze would stay locked, or a prompt left showing
        // would keep the next maze's prompt from showing.
        ButtonEmpathy1IsActive = false;
        ButtonEmpathy2IsActive = false;
        ButtonEmpathy3IsActive = false;
        ButtonEmpathy4IsActive = false;
        ButtonEmpathy5IsActive = false;
        ButtonEmpathy6IsActive = false;
        ButtonEmpathy7IsActive = false;
        ButtonEmpathy8IsActive = false;
        canPressNum = false;
        ZoneEmpathyIsActive = false;

        // Runs after the gate is cleared, so the marks read "no" until StartTimer opens it.
        checkIfCanBePressed();
    }

    // Empathy functions
    // When player turn around in place
    public void ActivateEmpathyMouseUI()
    {
        if (!MouseEmpathyIsActive)
        {
            EmpathyMouseUI.SetActive(true);
            MouseEmpathyIsActive = true;
            // While the flag is set for these 10 scaled seconds, further turn triggers from
            // MouseLook are ignored.
            Invoke("deactivateMouseUI", 10f);
        }
    }

    public void deactivateMouseUI()
    {
        EmpathyMouseUI.SetActive(false);
        MouseEmpathyIsActive = false;
    }

    // When player enter in zone instruction 2
    public void ActivateEmpathyPic()
    {
        // There is no guard here, so each zone entry shows the picture again; the hide queued by an
        // earlier entry is dropped, so it hides 12 seconds after the last one.
        EmpathyZone2UI.SetActive(true);
        // Unlike the zone-1 text, this picture leaves canPressNum alone, so the keys stay usable
        // while it shows.
        ZoneEmpathy2IsActive = true;
        CancelInvoke("DeactivateEmpathyPic");
        Invoke("DeactivateEmpathyPic", 12f);
    }

    public void DeactivateEmpathyPic()
    {
        EmpathyZone2UI.SetActive(false);
        ZoneEmpathy2IsActive = false;

    }


    // When player enter in zone instruction 1
    public void ActivateEmpathy()
    {
        // Shows only on the first entry, and not while this text or the time prompt is up; the
        // keys stay blocked for its 12 seconds.
        if (!textOnlyOnce && !ZoneEmpathyIsActive && !stopwatch.TimeEmpathyIsActive)
        {
            textOnlyOnce = true;
            ZoneEmpathyIsActive = true;
            EmpathyZoneUI.SetActive(true);
            canPressNum = false;
            Invoke("DeactivateEmpathy", 12f);
        }
    }

    public void DeactivateEmpathy()
    {
        ZoneEmpathyIsActive = false;
        EmpathyZoneUI.SetActive(false);
        // Reopens the keys at once, even if a key-press coroutine is still waiting.
        canPressNum = true;
    }




    /// <summary>
    /// Uses scaled time, so pausing (timeScale 0) also delays the re-enable. A prompt that is
    /// showing keeps the keys blocked; its hide re-enables them.
    /// </summary>
    IEnumerator allowpress(float delayTime = 12.0f)
    {
        yield return new WaitForSeconds(delayTime);
        if (!ZoneEmpathyIsActive && !stopwatch.TimeEmpathyIsActive)
        {
            canPressNum = true;
            Debug.Log("buttons can be pressed");
        }
    }


    public void allowToBePressed()
    {
        // Coroutines are never cancelled. If a prompt hide reopens the keys early, a later press
        // starts another coroutine that runs alongside this one.
        StartCoroutine(allowpress(12f));
    }

    public void checkIfCanBePressed()
    {
        if (canPressNum == false)
        {
            yesMark.SetActive(false);
            noMark.SetActive(true);
        }
        if (canPressNum == true)
        {
            yesMark.SetActive(true);
            noMark.SetActive(false);
        }
    }

    void Update()
    {
        // Keys are read only while the stopwatch runs, so presses before the start trigger or
        // after it stops do nothing and the marks stop updating.
        if (stopwatch.isRunning)
        {
            checkIfCanBePressed();

            if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
            {

                // Example: pressing 1 with the gate open shows the Calm panel, disables its
                // button, locks key 1 and closes the gate. Pressing 2 right after is ignored until
                // 12 scaled seconds pass or a prompt hides. Keys 2 to 8 work the same way.
                if (!ButtonEmpathy1IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("1 is pressed");
                    CalmUI.SetActive(true);
                    CalmButton.interactable = false;

                    ButtonEmpathy1IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
            {
                if (!ButtonEmpathy2IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("2 is pressed");
                    RelaxedUI.SetActive(true);
                    RelaxedButton.interactable = false;
                    ButtonEmpathy2IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
            {
                if (!ButtonEmpathy3IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("3 is pressed");
                    CheerfulUI.SetActive(true);
                    CheerfulButton.interactable = false;
                    ButtonEmpathy3IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
            {
                if (!ButtonEmpathy4IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("4 is pressed");
                    ExcitedUI.SetActive(true);
                    ExcitedButton.interactable = false;
                    ButtonEmpathy4IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5))
            {
                if (!ButtonEmpathy5IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("5 is pressed");
                    SadUI.SetActive(true);
                    SadButton.interactable = false;
                    ButtonEmpathy5IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha6) || Input.GetKeyDown(KeyCode.Keypad6))
            {
                if (!ButtonEmpathy6IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("6 is pressed");
                    BoredUI.SetActive(true);
                    BoredButton.interactable = false;
                    ButtonEmpathy6IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha7) || Input.GetKeyDown(KeyCode.Keypad7))
            {
                if (!ButtonEmpathy7IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("7 is pressed");
                    TenseUI.SetActive(true);
                    TenseButton.interactable = false;
                    ButtonEmpathy7IsActive = true;
                    allowToBePressed();
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha8) || Input.GetKeyDown(KeyCode.Keypad8))
            {
                if (!ButtonEmpathy8IsActive && canPressNum)
                {
                    canPressNum = false;
                    Debug.Log("8 is pressed");
                    IrritatedUI.SetActive(true);
                    IrritatedButton.interactable = false;
                    ButtonEmpathy8IsActive = true;
                    allowToBePressed();
                }
            }

        }
    }
}
