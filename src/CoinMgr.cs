/*
 * Tracks star pickups for the loaded level. Start marks the stars saved in PlayerPrefs as already
 * picked up, PickUpStar counts each collection, plays effects and destroys the star, and the
 * getters report the counts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoinMgr : MonoBehaviour {

    private static CoinMgr instance;
    private int actualPickedUpStars;
    /// <summary>
    /// Also includes stars saved from earlier plays; PickUpStar skips stars already marked as
    /// picked up, so they are not counted twice.
    /// </summary>
    private int totalPickedUpStars;
    private Coin[] levelStars;



    public static CoinMgr Inst {
        get {
            if (instance == null) {
                instance = FindObjectOfType(typeof(CoinMgr)) as CoinMgr;
            }

            return instance;
        }
    }

    void Start() {
        GameMgr gm = FindObjectOfType(typeof(GameMgr)) as GameMgr;
        if (gm) {
            // GetTotalStars reads this array, which is set only when a GameMgr exists.
            levelStars = FindObjectsOfType(typeof(Coin)) as Coin[];

            foreach (Coin star in levelStars) {
                // The key joins the level and star names, e.g. "Level1" + "Star2" gives
                // "Level1Star2".
                if (PlayerPrefs.GetInt(Application.loadedLevelName + star.name) == 1) {
                    star.InitPickedUp();

                    totalPickedUpStars++;
                }
            }

            particleEmitter.Simulate(1.0f);

            StartCoroutine(ClearParticles());
        }
    }

    public void PickUpStar(Coin star) {
        if (!star.pickedUp) {
            totalPickedUpStars++;
        }
        actualPickedUpStars++;

        particleEmitter.transform.position = star.transform.position;
        particleEmitter.Emit();

        Destroy(star.gameObject);

        audio.Play();
    }

    public int GetPickedUpStars() {
        return actualPickedUpStars;
    }

    public int GetTotalStars() {
        return levelStars.Length;
    }

    /// <summary>
    /// Runs 0.3 seconds after the Start simulation, then clears the particles and turns off
    /// continuous emission.
    /// </summary>
    IEnumerator ClearParticles() {
        yield return new WaitForSeconds(0.3f);

        particleEmitter.ClearParticles();
        particleEmitter.emit = false;
    }
}
