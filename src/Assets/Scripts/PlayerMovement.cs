/*
 * Drives the player's bike each physics step. Forward speed comes from the shared static speed,
 * which three static modes (SpeedInc, SpeedDec, Break) raise or lower. Sideways motion comes from
 * the arrow keys and device tilt. Holding fire starts a self-repeating BulletFiring loop that
 * takes bullets and shells from ObjectPoolerScript. The static fields link this class to
 * UiFunctions, whose buttons set the modes and FireHo, while ScoreManager.GameOver and
 * GameManager.GameStart gate most steps; on the first step after game over the bike stops, crash
 * audio and fire play, and RemoveFire clears them a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// True while the gun is idle, so the firing animation and the BulletFiring loop start only
    /// once per press; it is cleared on start and set back on release.
    /// </summary>
    public static bool flag = true;
    /// <summary>
    /// Starts true, so the bike coasts until a speed button is pressed; each of UiFunctions'
    /// SpeedUp, SpeedDown and BreakFunction leaves exactly one of these three mode flags true.
    /// </summary>
    public static bool SpeedDec = true;
    public static bool FireHo;
    public static bool SpeedInc;
	public static bool Break;
    private float leftLerp = 1f;
    private float rightLerp = 1f;
    /// <summary>
    /// Static, so it outlives scene loads; UiFunctions.MainMenu resets it to 20.
    /// </summary>
    public static float speed = 20f;
    public static float MaxSpeed = 120f;
    public AnimationClip FiringAnim;
    public AnimationClip FiringOffAnim;
    public GameObject Gun;
    public GameObject BulletEffect;
    public GameObject Fire;
    public GameObject BulletSpawner;
    public GameObject BreakLight;
    public GameObject BikeRacing;
    GameObject bullet;
    GameObject Shell;
    public AudioClip BikeStartSound;
    public AudioClip CrashAudio;
    private float TranslationFactor = 15f;
    public static bool FireFlag = true;
    
    private Rigidbody rb;
    

    // Use this for initialization

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        GetComponent<AudioSource>().clip = BikeStartSound;
        GetComponent<AudioSource>().PlayDelayed(0.2f);
    }

    private void FixedUpdate()
    {
        // FireFlag makes this crash sequence run once; nothing in this class sets FireFlag back to
        // true.
        if (ScoreManager.GameOver&&FireFlag)
        {
            BikeRacing.gameObject.SetActive(false);
            GetComponent<AudioSource>().clip = CrashAudio;
            GetComponent<AudioSource>().Play();
            rb.velocity = new Vector3(0f, 0f, 0f);
            Fire.gameObject.SetActive(true);
            Invoke("RemoveFire", 1f);
            FireFlag = false;
			speed = 50f;

        }

        if (!GameManager.GameStart)
        {
            BikeRacing.gameObject.SetActive(false);
        }


        if (!ScoreManager.GameOver)
        {

            // Tiers run in ascending order and the last match wins: at speed 150 both the over-80
            // and over-140 blocks run, leaving 33, -72 and 3.5. At 60 or below the factor keeps
            // its last value. With MaxSpeed at 120 acceleration stops a few units above 120, so
            // the top tier needs MaxSpeed raised above 140.
            if (speed > 60f && speed <= 80f)
            {
                TranslationFactor = 15f;
            }

            if (speed > 80f)
            {
                TranslationFactor = 25f;
                BikeRotation.smoothFactor = -62f;
                BikeRotation.MultiplyFactor = 3f;
            }

            if (speed > 140f)
            {
                TranslationFactor = 33f;
                BikeRotation.smoothFactor = -72f;
                BikeRotation.MultiplyFactor = 3.5f;
            }



            // Keyboard steering moves the transform directly by 0.08 per step, kept inside x from
            // -0.5 to 12.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (transform.position.x < 12f && GameManager.GameStart)
                {
                    transform.Translate(.08f, 0f, 0f);
                }
            }

            if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (transform.position.x > -0.5f && GameManager.GameStart)
                {
                    transform.Translate(-.08f, 0f, 0f);
                }
            }
       
        // The sign of the tilt picks exactly one of these two blocks. Each sets the whole
        // velocity: sideways TranslationFactor times tilt, forward speed. Only the bound on the
        // side being steered toward is checked, so at x = 12 the bike can still tilt back left.
        // Example: tilt 0.2 at factor 25 gives 5 units per second sideways.
        if (Input.acceleration.x >= 0 && !ScoreManager.GameOver)
        {
            if (transform.position.x < 12f && Input.acceleration.x >= 0 && GameManager.GameStart)
            {

                    rb.velocity = new Vector3(TranslationFactor * Input.acceleration.x, 0f, speed);
            }
            else
            {
                rb.velocity = new Vector3(0f, 0f, speed);
            }
        }


        if (Input.acceleration.x < 0 && !ScoreManager.GameOver)
        {
            if (transform.position.x > -0.5f && Input.acceleration.x < 0 && GameManager.GameStart)
            {

                    rb.velocity = new Vector3(TranslationFactor * Input.acceleration.x, 0f, speed);
            }
            else
            {
                rb.velocity = new Vector3(0f, 0f, speed);
            }
        }
        if (Input.GetKeyDown(KeyCode.F))
            {
                FireHo = true;
            }

            if (Input.GetKeyUp(KeyCode.F))
            {
                FireHo = false;
            }

            // BulletFiring is called at once and then reschedules itself. The else branch plays
            // the off animation and hides BulletEffect once after release.
            if (FireHo && speed > 0f)
            {
                if (flag && GameManager.GameStart && !ScoreManager.GameOver)
                {
                    Gun.GetComponent<Animation>().clip = FiringAnim;
                    Gun.GetComponent<Animation>().Play();
                    flag = false;
                    Invoke("BulletFiring", 0f);
                }
            }
            else
            {
                if (!flag && GameManager.GameStart)
                {
                    flag = true;
                    Gun.GetComponent<Animation>().clip = FiringOffAnim;
                    Gun.GetComponent<Animation>().Play();
                    BulletEffect.gameObject.SetActive(false);
                }

            }

            // Accelerates at 150 per second while speed is at most MaxSpeed; 20 reaches 120 in
            // about 0.67 s.
            if (SpeedInc && GameManager.GameStart)
            {

                BikeRacing.gameObject.GetComponent<AudioSource>().volume = 1f;
                if (speed > 60f && !ScoreManager.GameOver)
                {
                    BikeRacing.gameObject.SetActive(true);
                }

                BreakLight.gameObject.SetActive(false);
                if (speed <= MaxSpeed)
                {
                    speed += 150f * Time.deltaTime;
                }
            }


            // Coasting slows at 15 per second to a floor of 50, so 120 falls to 80 in about 2.7 s.
            // The racing sound is muted below 100 and its object hidden below 80.
            if (SpeedDec && GameManager.GameStart)
            {

                GetComponent<AudioSource>().volume = 0.5f;

                if (speed < 100f && !ScoreManager.GameOver)
                {
                    BikeRacing.gameObject.GetComponent<AudioSource>().volume = 0f;
                }

                if (speed < 80f && !ScoreManager.GameOver)
                {
                    BikeRacing.gameObject.SetActive(false);
                }

                BreakLight.gameObject.SetActive(false);
                if (speed >= 50)
                {
                    speed -= 15f * Time.deltaTime;
                }

                if (speed < 50f)
                {
                    speed = 50;
                }
            }

            // Braking slows at 250 per second to a floor of 30 and is the only mode that shows the
            // brake light.
            if(Break && GameManager.GameStart)
            {
                
                BreakLight.gameObject.SetActive(true);
                if (speed >= 30)
                {
                    speed -= 250f * Time.deltaTime;
                }

                if (speed < 30f)
                {
                    speed = 30f;
                }
            }

        }
    }

    void RemoveFire()
    {
        
        Fire.gameObject.SetActive(false);
        GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Each call fires one bullet and one shell, then reschedules itself 0.1 s later, about ten
    /// shots per second, until FireHo is false.
    /// </summary>
    void BulletFiring()
    {

        if (FireHo)
        {
            BulletSpawner.gameObject.SetActive(true);
            BulletEffect.gameObject.SetActive(true);
            bullet = ObjectPoolerScript.current.GetPooledObjectType9();
            if (speed <= 80f)
            {
                bullet.transform.position = BulletSpawner.transform.position;
            }
            else
            {
                // Above speed 80 the bullet starts 3 units further along z than the spawner.
                bullet.transform.position = new Vector3(BulletSpawner.transform.position.x, BulletSpawner.transform.position.y, BulletSpawner.transform.position.z + 3f);
            }
            bullet.transform.rotation = Quaternion.identity;
            bullet.SetActive(true);
            bullet.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 350f);
           
            Shell = ObjectPoolerScript.current.GetPooledObjectType24();
            if (Shell != null)
            {
                Shell.transform.position = BulletSpawner.transform.position;

                Shell.transform.rotation = Quaternion.identity;
                // Motion is cleared before activation so a reused shell keeps none of its last
                // movement. It is then thrown forward at speed - 40, trailing the bike by 40 per
                // second; at speed 100 it moves at 60.
                Shell.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                Shell.gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
                Shell.gameObject.SetActive(true);
                Shell.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(4f, 1f, speed - 40f);
                Shell.gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 35f, 50f);
            }
            Invoke("BulletFiring", 0.1f);
        }

    }
    void DestroyIt()
    {
        
    }
}
