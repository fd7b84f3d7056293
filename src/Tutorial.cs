/*
 * Drives a nine-step input tutorial as a small state machine. Start resets every flag and calls
 * stepOne. While the tutorial flag is true, Update checks only the input that matches the current
 * step value and calls the next step method once that input is met. Each step method bumps step
 * and swaps which named GUIText hints are enabled, hiding the previous set and showing its own.
 * Progress that needs more than one input is latched in the object-typed flag fields and read
 * through Boo's RuntimeServices.ToBool. After step 9, done shows a final notice, which tempNotice
 * removes ten seconds later.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Current tutorial stage: 0 before stepOne and 1 to 9 afterwards. Update's switch has a case
    /// only for 1 through 9, so any other value makes Update do nothing.
    /// </summary>
    public int step;

    /// <summary>
    /// When true, stepSix and stepSeven show extra hints (step6-3 and step7-1 to 7-4), stepSeven
    /// requests full screen and waits two seconds, and stepEight hides those extra hints.
    /// </summary>
    public bool usingWebPlayer = true;

    /// <summary>
    /// Latched when the 1 key is pressed in step 1. It stays set, so the Camera Value axis may move
    /// in the same frame or any later one. These flag fields hold boxed booleans tested with
    /// RuntimeServices.ToBool.
    /// </summary>
    public object onekey;

    public object twokey;

    public object threekey;

    public object fourkey;

    /// <summary>
    /// In step 6 this records that Pictures was pressed once, so that a later press starts
    /// stepSeven.
    /// </summary>
    public object firstshiftkey;

    /// <summary>
    /// Set by holding Vertical during step 9.
    /// </summary>
    public object movement;

    /// <summary>
    /// Set only when Camera Orbit and Horizontal are held in the same frame during step 9. Movement
    /// and strafe may be met in different frames.
    /// </summary>
    public object strafe;

    /// <summary>
    /// Gate for Update. It is cleared when step 9 completes, so no more input is checked.
    /// </summary>
    public object tutorial;

    public void Start()
    {
        // Step is reset to 0 because stepOne adds one to it. A nonzero inspector value here would
        // start the tutorial at the wrong case.
        step = 0;
        onekey = false;
        twokey = false;
        threekey = false;
        fourkey = false;
        firstshiftkey = false;
        movement = false;
        strafe = false;
        this.tutorial = true;
        stepOne();
    }

    public void Update()
    {
        if (RuntimeServices.ToBool(this.tutorial))
        {
            switch (step)
            {
                case 1:
                    if (Input.GetKeyDown("1"))
                    {
                        onekey = true;
                    }

                    // The key latch plus a nonzero Camera Value reading advances the tutorial. For
                    // example, pressing 1 in one frame and moving the axis three frames later
                    // still calls stepTwo just once, since stepTwo sets step to 2 and case 1 is
                    // not reached again.
                    if (RuntimeServices.ToBool(onekey) && !(Input.GetAxis("Camera Value") == 0f))
                    {
                        stepTwo();
                    }

                    break;
                // Cases 2 to 4 repeat case 1's pattern with keys 2, 3 and 4 and their own latches.
                case 2:
                    if (Input.GetKeyDown("2"))
                    {
                        twokey = true;
                    }

                    if (RuntimeServices.ToBool(twokey) && !(Input.GetAxis("Camera Value") == 0f))
                    {
                        stepThree();
                    }

                    break;
                case 3:
                    if (Input.GetKeyDown("3"))
                    {
                        threekey = true;
                    }

                    if (RuntimeServices.ToBool(threekey) && !(Input.GetAxis("Camera Value") == 0f))
                    {
                        stepFour();
                    }

                    break;
                case 4:
                    if (Input.GetKeyDown("4"))
                    {
                        fourkey = true;
                    }

                    if (RuntimeServices.ToBool(fourkey) && !(Input.GetAxis("Camera Value") == 0f))
                    {
                        stepFive();
                    }

                    break;
                case 5:
                    // GetButtonDown is true only in the frame the Shutter button goes down.
                    if (Input.GetButtonDown("Shutter"))
                    {
                        stepSix();
                    }

                    break;
                case 6:
                    // This test runs before the flag is set, so one press cannot both set
                    // firstshiftkey and start stepSeven: the first press only latches, and a press
                    // in a later frame starts the coroutine. StartCoroutine runs stepSeven up to
                    // its first yield at once, so step is already 7 and this case is not run
                    // again.
                    if (RuntimeServices.ToBool(firstshiftkey) && Input.GetButtonDown("Pictures"))
                    {
                        StartCoroutine_Auto(stepSeven());
                    }

                    if (Input.GetButtonDown("Pictures"))
                    {
                        firstshiftkey = true;
                    }

                    break;
                case 7:
                    if (Input.GetButtonDown("Switch Camera"))
                    {
                        stepEight();
                    }

                    break;
                case 8:
                    // GetButton is true every frame the button is held, so holding Camera Orbit
                    // advances immediately.
                    if (Input.GetButton("Camera Orbit"))
                    {
                        stepNine();
                    }

                    break;
                case 9:
                    if (Input.GetButton("Camera Orbit") && Input.GetButton("Horizontal"))
                    {
                        strafe = true;
                    }

                    if (Input.GetButton("Vertical"))
                    {
                        movement = true;
                    }

                    if (RuntimeServices.ToBool(movement) && RuntimeServices.ToBool(strafe))
                    {
                        // Tutorial is cleared before done so Update stops checking input from the
                        // next frame on.
                        this.tutorial = false;
                        done();
                    }

                    break;
            }
        }
    }

    public IEnumerator tempNotice()
    {
        // After ten seconds the step10 text is disabled and then its GameObject deactivated. This
        // order matters because GameObject.Find only returns active objects, so the text lookup
        // must happen before deactivation.
        yield return new WaitForSeconds(10f);

        RuntimeServices.SetProperty(GameObject.Find("step10").GetComponent(typeof(GUIText)), "enabled", false);
        GameObject.Find("step10").active = false;
    }

    public void stepOne()
    {
        // Every stepX method raises step by exactly one, so the methods must run in order for the
        // hints and the switch cases to stay matched.
        step = step + 1;
        // Each hint is looked up by name and its GUIText enabled through Boo's dynamic
        // SetProperty. The Find result is used directly, so every named object must exist and be
        // active at this point.
        RuntimeServices.SetProperty(GameObject.Find("step1-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step1-2").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step1-3").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepTwo()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step1-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step1-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step1-3").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step2-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step2-2").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepThree()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step2-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step2-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step3-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step3-2").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepFour()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step3-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step3-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step4-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step4-2").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepFive()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step4-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step4-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step5-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step5-2").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepSix()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step5-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step5-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step6-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step6-2").GetComponent(typeof(GUIText)), "enabled", true);
        // The step6-3 hint appears only in web player mode, and stepSeven hides it under the same
        // test.
        if (usingWebPlayer)
        {
            RuntimeServices.SetProperty(GameObject.Find("step6-3").GetComponent(typeof(GUIText)), "enabled", true);
        }
    }

    public IEnumerator stepSeven()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step6-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step6-2").GetComponent(typeof(GUIText)), "enabled", false);
        if (usingWebPlayer)
        {
            RuntimeServices.SetProperty(GameObject.Find("step6-3").GetComponent(typeof(GUIText)), "enabled", false);
            // Full screen is requested first, and the step 7 hints appear two seconds later.
            Screen.fullScreen = true;
            yield return new WaitForSeconds(2f);
            // If Update advanced past step 7 during the wait, the coroutine stops here. For
            // example, pressing Switch Camera after one second makes step 8, and then no step 7
            // hints, including step7-5, are shown over step 8's hints.
            if (step != 7) yield break;
            RuntimeServices.SetProperty(GameObject.Find("step7-1").GetComponent(typeof(GUIText)), "enabled", true);
            RuntimeServices.SetProperty(GameObject.Find("step7-2").GetComponent(typeof(GUIText)), "enabled", true);
            RuntimeServices.SetProperty(GameObject.Find("step7-3").GetComponent(typeof(GUIText)), "enabled", true);
            RuntimeServices.SetProperty(GameObject.Find("step7-4").GetComponent(typeof(GUIText)), "enabled", true);
        }

        // Without the web player this line is reached at once with no wait, showing step7-5 alone.
        RuntimeServices.SetProperty(GameObject.Find("step7-5").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepEight()
    {
        step = step + 1;
        // Step7-1 to 7-4 are hidden only in the mode that could have shown them, while step7-5 is
        // hidden in either mode.
        if (usingWebPlayer)
        {
            RuntimeServices.SetProperty(GameObject.Find("step7-1").GetComponent(typeof(GUIText)), "enabled", false);
            RuntimeServices.SetProperty(GameObject.Find("step7-2").GetComponent(typeof(GUIText)), "enabled", false);
            RuntimeServices.SetProperty(GameObject.Find("step7-3").GetComponent(typeof(GUIText)), "enabled", false);
            RuntimeServices.SetProperty(GameObject.Find("step7-4").GetComponent(typeof(GUIText)), "enabled", false);
        }

        RuntimeServices.SetProperty(GameObject.Find("step7-5").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step8-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step8-2").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step8-3").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void stepNine()
    {
        step = step + 1;
        RuntimeServices.SetProperty(GameObject.Find("step8-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step8-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step8-3").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step9-1").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step9-2").GetComponent(typeof(GUIText)), "enabled", true);
        RuntimeServices.SetProperty(GameObject.Find("step9-3").GetComponent(typeof(GUIText)), "enabled", true);
    }

    public void done()
    {
        // Called from case 9 once movement and strafe are both latched. Done does not change step,
        // and the step10 notice it shows is removed later by tempNotice.
        RuntimeServices.SetProperty(GameObject.Find("step9-1").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step9-2").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step9-3").GetComponent(typeof(GUIText)), "enabled", false);
        RuntimeServices.SetProperty(GameObject.Find("step10").GetComponent(typeof(GUIText)), "enabled", true);
        StartCoroutine_Auto(tempNotice());
    }
}
