/*
 * Spawns tappable coins, ages them, and adds their value to the level's money when they are
 * tapped. addCoin places a coin at one of three slots; FixedUpdate makes it blink after 200 fixed
 * steps and removes it after 400, while OnGUI draws it with a pop-in scale for its first 20 steps
 * and handles the tap. Collected value builds up in levelWorth, which reset clears, subtractWorth
 * lowers and MoneyDisplay is updated from.
 */
using System.Collections;
using UnityEngine;


public class CoinClass : MonoBehaviour
{
    /// <summary>
    /// Holds every coin spawned since reset; collected and expired coins stay in the list, marked
    /// inactive, until reset clears it.
    /// </summary>
    ArrayList coins;

    //Позиции монеток
    public int px1;
    private int px2;
    private int px3;

    private Texture2D coin1Texture;
    private Texture2D coin2Texture;
    private Texture2D coin3Texture;

    /// <summary>
    /// Number of entries in coins, kept in step by addCoinObject and reset.
    /// </summary>
    private int count;
    private int levelWorth; //Сколько денег плюс/минус получил по дороги

    private int time;

    private static CoinClass INSTANCE;

    private void Start()
    {
        INSTANCE = this;
        px1 = Mathf.FloorToInt(80 * Core.screenW);
        px2 = Mathf.FloorToInt(370 * Core.screenW);
        px3 = Mathf.FloorToInt(600 * Core.screenW);
        coin1Texture = (Texture2D)Resources.Load("Coins-icon");
        coins = new ArrayList();
    }

    private void FixedUpdate()
    {
        if (count == 0)
            return;

        CoinObject tmp;

        for (int i = 0; i < count; i++)
        {
            tmp = coins[i] as CoinObject;
            if (tmp.active)
            {
                tmp.time++;
                // Past 400 steps the coin is gone; from step 201 up to 400 its picture toggles on
                // every 15th step.
                if (tmp.time > 400)
                {
                    tmp.active = false;
                }
                else if (tmp.time > 200 && tmp.time % 15 == 0)
                {
                    tmp.visible = !tmp.visible;
                }
            }
        }

    }

    private void OnGUI()
    {
        if (count == 0)
            return;

        CoinObject tmp;

        for (int i = 0; i < count; i++)
        {
            tmp = coins[i] as CoinObject;
            if (tmp.active)
            {
                if (tmp.visible)
                {
                    if (tmp.time <= tmp.animationTime)
                    {
                        // Scale grows from 0.1 to 1.0 over 20 steps and overshoots midway: at step
                        // 10 it is about 1.08.
                        float zoomValue = easeOutBack(tmp.time, 0.1f, 0.9f, tmp.animationTime);
                        GUIUtility.ScaleAroundPivot(new Vector2(zoomValue, zoomValue),
                        new Vector2(tmp.rect.x + tmp.rect.width / 2, tmp.rect.y + tmp.rect.height / 2));
                    }

                    GUI.DrawTexture(tmp.rect, coin1Texture);
                    // The pop-in scale applies to this coin's picture only, not to its tap area or
                    // the coins after it.
                    GUI.matrix = Matrix4x4.identity;
                }

                // The tap area is larger than the 64-pixel coin and stays live while the coin
                // blinks out, because it is checked outside the visibility test.
                if (GUI.Button(new Rect(tmp.rect.x - 48 * Core.screenW, tmp.rect.y - 55 * Core.screenH, 128 * Core.screenW, 110 * Core.screenH), string.Empty))
                {
                    ParticleEffectLayer.createPriceLabel(tmp.rect.x / Core.screenW, tmp.rect.y / Core.screenH - 30,
                       "+" + tmp.worth + "$", "yellow");

                    ParticleEffectLayer.createCoinFountain(tmp.rect.x + tmp.rect.width / 2, tmp.rect.y + tmp.rect.height / 2, 3);
                    tmp.active = false;
                    levelWorth += tmp.worth;

                    //Для детского режима - если монет стало больше то заканчиваем уровень
                    if (levelWorth > LevelsData.INSTANCE.getLevelPrice(Core.levelId) && Core.levelId != 100 && Core.JUNIOR)
                    {
                        CustomerGeneratorClass.INSTANCE.endLevel();
                    }

                    MoneyDisplay.setValue(getWorth());
                    SoundClass.INSTANCE.playCoin();
                }
            }
        }
    }

    /// <summary>
    /// Any posId other than 1 or 2 uses the third slot, and all coins share the same height.
    /// </summary>
    public void addCoinObject(int posId, int typeId, int worth)
    {
        CoinObject coin = new CoinObject();
        if (posId == 1)
        {
            coin.px = px1;
        }
        else if (posId == 2)
        {
            coin.px = px2;
        }
        else
        {
            coin.px = px3;
        }
        coin.py = 250 * Core.screenH;
        coin.rect = new Rect(coin.px, coin.py, 64 * Core.screenW, 64 * Core.screenH);
        coin.typeId = typeId;
        coin.worth = worth;
        coin.active = true;
        coins.Add(coin);
        count++;
    }

    //Статические методы
    public static void addCoin(int posId, int typeId, int worth)
    {
        // Coins worth zero or less are not spawned.
        if (worth > 0)
            INSTANCE.addCoinObject(posId, typeId, worth);
    }

    public static void reset()
    {
        INSTANCE.count = 0;
        INSTANCE.levelWorth = 0;
        INSTANCE.coins.Clear();
    }

    /// <summary>
    /// Keeps the collected total from dropping below zero.
    /// </summary>
    public static void subtractWorth(int worth)
    {
        INSTANCE.levelWorth -= worth;
        if (INSTANCE.levelWorth < 0)
            INSTANCE.levelWorth = 0;
    }

    public static int getWorth()
    {
        return INSTANCE.levelWorth;
    }

    private float easeOutBack(float t, float b, float c, float d)
    {
        float s = 1.70158f;
        return c * ((t = t / d - 1) * t * ((s + 1) * t + s) + 1) + b;
    }


}

/// <summary>
/// State for one coin: time counts fixed steps since spawn, and animationTime is how many of those
/// steps the pop-in scale lasts.
/// </summary>
public class CoinObject
{
    public float px;
    public float py;
    public int typeId;
    public int worth;
    public bool active;
    public Rect rect;
    public int time;
    public bool visible = true;
    public int animationTime = 20;
}
