/*
 * Runs on an object that bullets and the takeover detector can touch. It hides itself while more
 * than 350 units ahead of the bike, counts and disables bullets that hit it, and on a takeover
 * adds 100 to GameManager.Score unless the shared GameOver flag is set.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static bool GameOver;
    GameObject Bike;
    public GameObject BulletEffect;
    public AudioClip PassingBy;
    int BulletCount;



    // Use this for initialization
    void Start ()
    {
    }

    private void Update()
    {
        GameObject bike = GameObject.Find("MotorBike");
        // Example: at z 500 with the bike at 100 the gap is 400, so the object is hidden.
        if (transform.position.z - bike.transform.position.z > 350f)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }



    


    void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "Bullet")
        {
            
            BulletCount += 1;
            other.gameObject.SetActive(false);
            // A copy of the effect is spawned and the template itself is shown; DisableIt hides
            // the template a second later.
            Instantiate(BulletEffect, BulletEffect.transform.position, Quaternion.identity);
            BulletEffect.gameObject.SetActive(true);
            Invoke("DisableIt", 1f);

        }

        if(other.tag == "TakeOverDetector" && !GameOver)
        {
            GetComponent<AudioSource>().clip = PassingBy;
            GetComponent<AudioSource>().Play();
            GameManager.Score += 100;
            GameManager.Bonus = true;
            GameManager.BonusScore = 100;
            
        }
        
    }

    void DisableIt()
    {
        BulletEffect.gameObject.SetActive(false);
    }

   
    
}
