/*
 * Draws the level timer as a small clock and ends the level when it runs out, or, in junior mode,
 * shows three hearts whose loss ends the level instead. FixedUpdate advances a step counter
 * towards the target set by reset, playing the ticking sound 250 steps before it, the alarm at it,
 * and calling CustomerGeneratorClass's endLevel 140 steps after it; throwback winds the counter
 * back until the alarm has sounded. OnGUI turns the minute hand by the elapsed fraction of the
 * level and the hour hand by the real time of day sampled in Update. State is shared through the
 * static INSTANCE, so Start must run before any static method.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class ClockAnimation : MonoBehaviour
{
    private Texture2D backTexture;
    private Rect backTextureRect;

    private Texture2D minutesTexture;
    private Rect minutesTextureRect;
    private float hoursToDegrees = 30; // 360/12
    /// <summary>
    /// Replaced by 360 in Start, so the minute hand makes exactly one turn over the whole level.
    /// </summary>
    private float minutesToDegrees = 180; // 360/2
    private float secondsToDegrees = 6; // 360/60

    private Texture2D hoursTexture;
    private Rect hoursTextureRect;

    public static ClockAnimation INSTANCE;

    /// <summary>
    /// Counts fixed-update steps since reset, not real minutes; it only changes by whole numbers,
    /// which keeps the exact equality checks in FixedUpdate reachable.
    /// </summary>
    private float minutes; //numbers of frames since game start
    private float targetMinutes; //end of the level

    /// <summary>
    /// Set once the alarm fires; throwback then leaves the clock alone.
    /// </summary>
    private bool block;

    private TimeSpan timespan; //time in system

    public float px = 450; //global position X
    public float py = 30; //global position Y

    private bool active;

    //Для детского режима
    private int maxHeart = 3;
    private int activeHeart = 3;

    public Texture2D onHeartTexture;
    public Texture2D offHeartTexture;
    public Texture2D juniorBackTexture;

    private bool heart1 = true;
    private bool heart2 = true;
    private bool heart3 = true;

    /// <summary>
    /// Length in fixed steps of the shake shown after a heart is lost; animationF1 to animationF3
    /// count it down for each heart.
    /// </summary>
    private int animationCount = 30;
    private int animationF1;
    private int animationF2;
    private int animationF3;

    private bool heartActive = true; //игра закончилась или нет, для детского режима с сердечками

    public void Start()
    {
        INSTANCE = this;

        targetMinutes = 40;
        minutesToDegrees = 360;

        name = "Mini Clock";

        minutesTexture = (Texture2D)Resources.Load("Clock/ClockMinute");
        // Hands are drawn at 65% of texture size, scaled by the screen factors, with their
        // top-left corner at the scaled (px, py).
        minutesTextureRect.width = minutesTexture.width * 0.65f * Core.screenW;
        minutesTextureRect.height = minutesTexture.height * 0.65f * Core.screenH;
        minutesTextureRect.x = px * Core.screenW;
        minutesTextureRect.y = py * Core.screenH;

        hoursTexture = (Texture2D)Resources.Load("Clock/ClockHours");
        hoursTextureRect.width = hoursTexture.width * 0.65f * Core.screenW;
        hoursTextureRect.height = hoursTexture.height * 0.65f * Core.screenH;
        hoursTextureRect.x = px * Core.screenW;
        hoursTextureRect.y = py * Core.screenH;

        //Для детского режима
        onHeartTexture = (Texture2D)Resources.Load("JuniorStarOn");
        offHeartTexture = (Texture2D)Resources.Load("JuniorStarOff");
        juniorBackTexture = (Texture2D)Resources.Load("JuniorBack");
    }

    private void Update()
    {
        // Sampled every frame so the hour hand follows the device clock.
        timespan = System.DateTime.Now.TimeOfDay;
    }

    private void FixedUpdate()
    {
        if (Core.pause)
            return;
        if (Core.JUNIOR)
        {
            heartAnimation();
            return;
        }

        if (!active)
            return;

        // Checked before the increment: with a target of 1000 the ticking starts as the counter
        // leaves 750, the alarm plays on reaching 1000 and the level ends on reaching 1140. A
        // target below 250 never triggers the ticking.
        if (minutes == targetMinutes - 250)
        {
            SoundClass.INSTANCE.playTicky();
        }
        minutes++;

        if (minutes == targetMinutes)
        {
            SoundClass.INSTANCE.playAlarm();
            block = true;
        }

        if (minutes == targetMinutes + 140)
        {
            active = false;
            CustomerGeneratorClass.INSTANCE.endLevel();
        }
    }

    private void OnGUI()
    {
        if (Style.activeCup)
        {
            Style.setScaleMatrix();
            GUI.DrawTexture(new Rect(50, 95, 64, 64), Style.activeCup);
            Style.resetScaleMatrix();
        }

        if (Core.JUNIOR)
        {
            drawHeart();
            return;
        }

        // Elapsed fraction of the level, held at 1 during the steps after the alarm so the hand
        // stays at a full turn.
        float t = minutes / (float)targetMinutes;

        if (minutes > targetMinutes)
        {
            t = 1;
        }

        GUI.depth = 2000;

        // Each rotation is undone right after its draw by rotating back by the same angle;
        // otherwise everything drawn later in this GUI pass would be turned too.
        GUIUtility.RotateAroundPivot((minutesToDegrees) * t, new Vector2(minutesTextureRect.x + minutesTextureRect.width / 2, minutesTextureRect.y + minutesTextureRect.height / 2));
        GUI.DrawTexture(minutesTextureRect, minutesTexture);
        GUIUtility.RotateAroundPivot(-(minutesToDegrees) * t, new Vector2(minutesTextureRect.x + minutesTextureRect.width / 2, minutesTextureRect.y + minutesTextureRect.height / 2));

        // TotalHours times 30 degrees: at 15:00 the angle is 450, which lands on the 3 position.
        GUIUtility.RotateAroundPivot((float)(timespan.TotalHours) * hoursToDegrees, new Vector2(hoursTextureRect.x + hoursTextureRect.width / 2, hoursTextureRect.y + hoursTextureRect.height / 2));
        GUI.DrawTexture(hoursTextureRect, hoursTexture);
        GUIUtility.RotateAroundPivot(-(float)(timespan.TotalHours) * hoursToDegrees, new Vector2(hoursTextureRect.x + hoursTextureRect.width / 2, hoursTextureRect.y + hoursTextureRect.height / 2));
    }

    public static void reset(int delay)
    {
        INSTANCE.minutes = 0;
        INSTANCE.targetMinutes = delay;
        INSTANCE.active = true;
        INSTANCE.block = false;

        if (Core.JUNIOR)
        {
            resetHeart();
        }
    }

    /// <summary>
    /// Zeros and stops the counter without ending the level; only reset starts it again.
    /// </summary>
    public static void pause()
    {
        INSTANCE.minutes = 0;
        INSTANCE.active = false;
    }

    /// <summary>
    /// Winds the clock back by time steps, clamped at zero. The label shows time / 100 in whole
    /// seconds, so 350 reads "-3s". If the counter drops back below the ticking point, both the
    /// ticking and alarm sounds are stopped.
    /// </summary>
    public static void throwback(int time)
    {
        if (INSTANCE.block)
            return;

        if (Core.JUNIOR)
            return;

        ParticleEffectLayer.createPriceLabel(450, 80f / Core.screenH, "-" + Mathf.FloorToInt(time / 100) + "s", "yellow");

        if (INSTANCE.minutes - time > 0)
            INSTANCE.minutes -= time;
        else INSTANCE.minutes = 0;

        if (INSTANCE.minutes < INSTANCE.targetMinutes - 250)
        {
            SoundClass.INSTANCE.stopTicky();
            SoundClass.INSTANCE.stopAlarm();
        }
    }


    //////Методы для детского режима
    public static void resetHeart()
    {
        INSTANCE.heartActive = true;
        INSTANCE.heart1 = true;
        INSTANCE.heart2 = true;
        INSTANCE.heart3 = true;
    }

    /// <summary>
    /// Takes away the first heart still lit, in the order 1, 2, 3, and starts its shake; with no
    /// hearts left it does nothing.
    /// </summary>
    public static void deleteHeart()
    {
        if (INSTANCE.heart1)
        {
            INSTANCE.heart1 = false;
            INSTANCE.animationF1 = INSTANCE.animationCount;
            SoundClass.INSTANCE.playWrong();
        }
        else if (INSTANCE.heart2)
        {
            INSTANCE.heart2 = false;
            INSTANCE.animationF2 = INSTANCE.animationCount;
            SoundClass.INSTANCE.playWrong();
        }
        else if (INSTANCE.heart3)
        {
            INSTANCE.heart3 = false;
            INSTANCE.animationF3 = INSTANCE.animationCount;
            SoundClass.INSTANCE.playWrong();
        }
    }

    /// <summary>
    /// The level ends only after the third heart is gone and its shake has finished; clearing
    /// heartActive makes that call happen once.
    /// </summary>
    private void heartAnimation()
    {
        if (!heartActive)
            return;

        if (animationF1 > 0) animationF1--;
        if (animationF2 > 0) animationF2--;
        if (animationF3 > 0) animationF3--;

        if (animationF3 == 0 && !heart3)
        {
            heartActive = false;
            CustomerGeneratorClass.INSTANCE.endLevel();
        }
    }

    private void drawHeart()
    {
        float size = (onHeartTexture.width / 2) * Core.screenW; // Размер сердца
        GUI.depth = 2000;

        // The background panel spans from the left of the first heart to the right screen edge;
        // the four 10-pixel borders keep its edges from stretching.
        float px = Screen.width - size * maxHeart - 20 * Core.screenW - 10;
        float py = 2;

        Graphics.DrawTexture(new Rect(
            px, py,
            Screen.width - px,
            juniorBackTexture.height),

                             juniorBackTexture, 10, 10, 10, 10);

        for (int i = 0; i < maxHeart; i++)
        {
            // Hearts are right-aligned: heart i sits i heart widths plus i times 5 scaled pixels
            // to the right of the first.
            px = Screen.width - size * maxHeart + i * size - 20 * Core.screenW + i * 5 * Core.screenW;
            py = 2;

            Vector3 tmp = new Vector3(px, py, 2);

            int range = 5; // Точки для анимации финя х - 5, у - 2
            int range2 = 2;
            float period = 0.1f;
            float period2 = 0.15f;
            float floatOffset = 0;
            float floatOffset2 = 0;
            // PingPong over 0.1 s and 0.15 s, normalised to 0..1, gives a jitter of up to 5 pixels
            // across and 2 down. It is added only to hearts whose shake counter is still running.
            float pingpongX = Mathf.PingPong(Time.time, period);
            float pingpongY = Mathf.PingPong(Time.time, period2);
            pingpongX = pingpongX / period;
            pingpongY = pingpongY / period2;
            floatOffset = Mathf.Lerp(0, range, pingpongX);
            floatOffset2 = Mathf.Lerp(0, range2, pingpongY);

            if (animationF1 > 0 && i == 0)
            {
                tmp.x += floatOffset;
                tmp.y += floatOffset2;
            }

            if (animationF2 > 0 && i == 1)
            {
                tmp.x += floatOffset;
                tmp.y += floatOffset2;
            }

            if (animationF3 > 0 && i == 2)
            {
                tmp.x += floatOffset;
                tmp.y += floatOffset2;
            }




            switch (i)
            {
                case 0:
                    if (heart1)
                        Graphics.DrawTexture(new Rect(tmp.x, tmp.y, size, size), onHeartTexture);
                    else
                        Graphics.DrawTexture(new Rect(tmp.x, tmp.y, size, size), offHeartTexture);
                    break;

                case 1:
                    if (heart2)
                        Graphics.DrawTexture(new Rect(tmp.x, tmp.y, size, size), onHeartTexture);
                    else
                        Graphics.DrawTexture(new Rect(tmp.x, tmp.y, size, size), offHeartTexture);
                    break;

                case 2:
                    if (heart3)
                        Graphics.DrawTexture(new Rect(tmp.x, tmp.y, size, size), onHeartTexture);
                    else
                        Graphics.DrawTexture(new Rect(tmp.x, tmp.y, size, size), offHeartTexture);
                    break;
            }
        }
    }
}
