/*
 * Drives the player in a 2D runner: UI buttons call the jump and attack handlers, while Unity's
 * collision and trigger callbacks handle landing, stomping, coin pickup, damage, healing and timed
 * power-ups. Shared flags tie these together: landing resets the jump counter and air-attack state
 * that the button handlers read, and the power, armor and melee flags decide whether enemy contact
 * costs a life. Timed effects run as coroutines on scaled time that clear their flag and hide
 * their object, and a loss stops the game by setting the time scale to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playercontrols : MonoBehaviour
{
    public GameObject loadingObject;
    private AsyncOperation asynTask;

    /// <summary>
    /// Static, so it is shared by all instances; Update copies it to the gold text every frame and
    /// Start resets it for each scene load.
    /// </summary>
    public static int totalcoins = 0;
    public Image power;
    public Text gold;
    public GameObject boss;
    public SoundControl mScriptChangeSound2;
    public GameObject killthuong;
    public GameObject checkpower;
    public GameObject _GameOver;
    public GameObject killgiap;
    public GameObject killkiem;
    public GameObject killrong;
    public GameObject _Save;
    public Rigidbody2D rg;
    public Text healtd;
    /// <summary>
    /// Coins collected since the last power boost; Update fires the boost when this reaches exactly
    /// 50, then resets it.
    /// </summary>
    private int demcoins;
    public float jumpHight;
    /// <summary>
    /// Remaining lives, capped at 5 by the heal item; reaching 0 ends the game.
    /// </summary>
    private int healdt = 5;
    /// <summary>
    /// A hit counts only when Time.time exceeds lasttime plus timehealtd: with 1.5, a hit at 10.0
    /// blocks further loss until after 11.5.
    /// </summary>
    public float lasttime;
    public float timehealtd = 1.5f;
    private float timejump;
    private float timeattack;
    private Animator player;
    /// <summary>
    /// Jump presses since the last ground contact; the second press is the double jump.
    /// </summary>
    private int dem;
    private int exitDem;
    private bool checkP;
    private bool checkgiap;
    private bool isAirAttack;
    private bool isJumping;
    private bool checkweapon;
    /// <summary>
    /// True while the attack button is held and the melee hitbox is out; a 'boss' contact is
    /// ignored during that time.
    /// </summary>
    private bool isckeckkillthuong;
    private bool isCheck = true;
    /// <summary>
    /// Kept so that a new pickup can stop the timer still running from the previous one.
    /// </summary>
    private Coroutine giapTimer;
    private Coroutine weaponTimer;
    public bool checkground;
    public GameObject panelhead;
    public GameObject effcoins;
    public GameObject gere;

    // Use this for initialization
    void Start()
    {
        healdt = 5;
        boss.SetActive(true);
        healtd.text = "x" + healdt;
        // The time scale persists across scene loads, and game over or the boost may have left it
        // changed.
        Time.timeScale = 1;
        rg = GetComponent<Rigidbody2D>();
        player = GetComponent<Animator>();
        killrong.SetActive(false);
        killgiap.SetActive(false);
        killkiem.SetActive(false);
        _GameOver.SetActive(false);
        totalcoins = 0;
    }
    void Update()
    {
        // Reactivated every frame, so anything that disables it is undone on the next frame.
        boss.SetActive(true);
        gold.text = "" + totalcoins;
        // Each coin adds 0.02 to the power bar, so 50 coins fill it to exactly 1 as the boost
        // fires.
        if (demcoins == 50)
        {
            checkP = true;
            // Boost speeds the whole game by half; Afterpower restores 1 after 10 seconds of
            // scaled time, about 6.7 real seconds.
            Time.timeScale = 1.5f;
            StartCoroutine(Afterpower(10f));
            power.fillAmount = 0;
            demcoins = 0;
            checkpower.SetActive(true);
        }
    }

    private IEnumerator Loading(string nameScense)
    {
        // The loading object is shown on every frame until the background load reports done.
        asynTask = Application.LoadLevelAsync(nameScense);
        while (!asynTask.isDone)
        {
            loadingObject.SetActive(true);
            yield return null;
        }
    }
 
    /// <summary>
    /// These timers wait on scaled time, so they pause while the time scale is 0 and run faster
    /// during the boost.
    /// </summary>
    IEnumerator Afterkillgiap(float Seconds)
    {
        yield return new WaitForSeconds(Seconds);
        checkgiap = false;
        killgiap.SetActive(false);
    }
    IEnumerator Afterkillkiem(float Seconds)
    {
        yield return new WaitForSeconds(Seconds);
        checkweapon = false;
        killkiem.SetActive(false);
    }
    IEnumerator Afterkillrong(float Seconds)
    {
        yield return new WaitForSeconds(Seconds);
        checkweapon = false;
        killrong.SetActive(false);
    }
    /// <summary>
    /// Clearing checkP makes enemy contact harmful again.
    /// </summary>
    IEnumerator Afterpower(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Time.timeScale = 1;
        checkP = false;
        checkpower.SetActive(false);
        _GameOver.SetActive(false);
    }

    public void clickdownattack()
    {
        mScriptChangeSound2.PlayAudio();
        timeattack = Time.time;
        if (checkweapon == false)
        {
            killthuong.SetActive(true);
            isckeckkillthuong = true;
        }

        // Only the weapon item that is active fires.
        if (killkiem.activeSelf)
            Instantiate(killkiem, gere.transform.position, transform.rotation);
        if (killrong.activeSelf)
            Instantiate(killrong, gere.transform.position, transform.rotation);
        // In the air, an attack within 0.3 seconds of the last jump plays the combo and hides the
        // melee hitbox, and a later one shows the hitbox unless a weapon is active. Example: a
        // jump at 5.0 and an attack at 5.2 give 0.2, the combo; an attack at 5.5 gives 0.5, the
        // strike. A gap of exactly 0.3 matches neither branch.
        if (isJumping == true)
        {
            isAirAttack = true;
            if (isAirAttack == true && timeattack - timejump < 0.3f)
            {
                player.SetBool("combox", true);
                killthuong.SetActive(false);
            }

            if (timeattack - timejump > 0.3f)
            {
                player.SetBool("combox", false);
                if (checkweapon == false)
                {
                    killthuong.SetActive(true);
                    isckeckkillthuong = true;
                }
            }
        }
    }
    /// <summary>
    /// Releasing the button withdraws the melee hitbox, along with its protection against 'boss'
    /// contact.
    /// </summary>
    public void clickupattack()
    {
        isckeckkillthuong = false;
        killthuong.SetActive(false);
    }
    public void ClickJumpDown()
    {
        mScriptChangeSound2.PlayAudio();
        // The first press after landing jumps. The second press brings dem to 2, reapplies the
        // upward velocity and plays the double-jump animation, and horizontal velocity is zeroed
        // both times.
        if (isCheck == true)
        {

            dem++;
            timejump = Time.time;
            isJumping = true;
            rg.velocity = new Vector2(0, jumpHight);
            player.SetBool("jump", true);
            player.SetBool("jump2", false);
            player.SetBool("combox", false);
            if (dem == 2)
            {
                isJumping = true;
                rg.velocity = new Vector2(0, jumpHight);
                player.SetBool("jump2", true);
                player.SetBool("combox", false);
            }
            if (isAirAttack == false)
            {

                player.SetBool("tiepdat", true);
            }
        }
        // After two presses, further jumps are ignored until a ground collision resets dem and
        // isCheck.
        if (dem >= 2)
        {
            isCheck = false;
        }
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // Landing on an enemy's head bounces the player upward and destroys the parent object of
        // the head collider.
        if (coll.gameObject.tag == "headboss")
        {
            rg.velocity = new Vector2(0, 13);
            Destroy(coll.transform.parent.gameObject);
        }
        // Touching ground clears the jump and air-attack state and returns the animator to
        // running.
        if (coll.gameObject.tag == "ground")
        {
            print("xxx");
            isCheck = true;
            isAirAttack = false;
            isJumping = false;
            player.SetBool("running", true);
            player.SetBool("jump", false);
            player.SetBool("jump2", false);
            dem = 0;
        }
    }
    IEnumerator canflash(float t)
    {
        yield return new WaitForSeconds(t);
        panelhead.SetActive(false);
    }
    public void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "headboss")
        {
            rg.velocity = new Vector2(0, 13);
            Destroy(coll.transform.parent.gameObject);
        }
        if (coll.gameObject.tag == "Coins")
        {
            Destroy(coll.gameObject);
            totalcoins += 1;
            GameObject eff = Instantiate(effcoins, coll.transform.position, Quaternion.identity);
            Destroy(eff, 0.3f);
            power.fillAmount += 0.02f;
            demcoins += 1;
        }
        if (coll.gameObject.tag == "checkover")
        {
            Time.timeScale = 0;
            _GameOver.SetActive(true);
        }
        // Nothing happens while the boost, armor or held melee is active. Otherwise the enemy is
        // destroyed, and a life is lost only if the grace period has passed.
        if (coll.gameObject.tag == "boss" && checkP == false && checkgiap == false && isckeckkillthuong == false)
        {
            Destroy(coll.gameObject);
            if (Time.time > timehealtd + lasttime)
            {
                healdt -= 1;
                panelhead.SetActive(true);
                StartCoroutine(canflash(0.7f));
                mScriptChangeSound2.PlayAudio();
                healtd.text = "x" + healdt;
                lasttime = Time.time;
                // Freezing time stops movement and every scaled-time coroutine behind the
                // game-over panel.
                if (healdt == 0)
                {
                    Time.timeScale = 0;
                    _GameOver.SetActive(true);
                }
            }
            checkP = false;
        }
        // A 'boss3' enemy is never destroyed and ignores the held melee, so each new contact after
        // the grace period costs another life.
        if (coll.gameObject.tag == "boss3" && checkP == false && checkgiap == false)
        {
            if (Time.time > timehealtd + lasttime)
            {
                healdt -= 1;
                panelhead.SetActive(true);
                StartCoroutine(canflash(0.7f));
                mScriptChangeSound2.PlayAudio();
                healtd.text = "x" + healdt;
                lasttime = Time.time;
                if (healdt == 0)
                {
                    Time.timeScale = 0;
                    _GameOver.SetActive(true);
                }
            }
            checkP = false;
        }
        // The heal item is always used up, but it adds a life only below the cap of 5.
        if (coll.gameObject.tag == "itemmang")
        {
            Destroy(coll.gameObject);
            if (healdt < 5)
            {
                mScriptChangeSound2.PlayAudio();
                healdt += 1;
                healtd.text = "x" + healdt;
            }
        }
        // Each weapon item turns the other off, so at most one is active, and the melee hitbox
        // stays hidden while it lasts.
        if (coll.gameObject.tag == "itemrong")
        {

            Destroy(coll.gameObject);
            killrong.SetActive(true);
            mScriptChangeSound2.PlayAudio();
            killkiem.SetActive(false);
            // A new weapon item restarts the ten seconds, so an earlier item's timer must not end it.
            if (weaponTimer != null)
                StopCoroutine(weaponTimer);
            weaponTimer = StartCoroutine(Afterkillrong(10f));
            checkweapon = true;
            killthuong.SetActive(false);
        }
        if (coll.gameObject.tag == "itemkiem")
        {

            Destroy(coll.gameObject);
            killrong.SetActive(false);
            mScriptChangeSound2.PlayAudio();
            killkiem.SetActive(true);
            if (weaponTimer != null)
                StopCoroutine(weaponTimer);
            weaponTimer = StartCoroutine(Afterkillkiem(10f));
            checkweapon = true;
            killthuong.SetActive(false);
        }
        if (coll.gameObject.tag == "itembaove")
        {
            Destroy(coll.gameObject);
            mScriptChangeSound2.PlayAudio();
            killgiap.SetActive(true);
            if (giapTimer != null)
                StopCoroutine(giapTimer);
            giapTimer = StartCoroutine(Afterkillgiap(10f));
            checkgiap = true;
        }
    }

    #region pause

    /// <summary>
    /// Time is restored before loading the map scene, because the time scale carries over to it.
    /// </summary>
    public void ClickHome()
    {
        mScriptChangeSound2.PlayAudio();
        Time.timeScale = 1;
        StartCoroutine(Loading("map"));
    }

    #endregion

    /// <summary>
    /// Reloading the scene runs Start again, which resets lives, coins and the power-up objects.
    /// </summary>
    public void clickReplay()
    {
        _GameOver.SetActive(false);
        mScriptChangeSound2.PlayAudio();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
}
