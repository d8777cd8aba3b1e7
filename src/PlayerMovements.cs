/*
 * Handles the player's jumping and detects the collision that ends the run. Start scales the
 * global Physics.gravity by GravityMov, working from a base value captured once in static fields.
 * Update applies an upward impulse only while OnGround is true and GameOver is false. A jump
 * clears OnGround, and landing on a Ground-tagged object sets it again. Hitting an Obstacle-tagged
 * object sets the public GameOver flag, which blocks further jumps.
 */
using UnityEngine;


public class PlayerMovements : MonoBehaviour
{
    public float JumpForce = 30;
    public float GravityMov = 2.01f;
    public bool OnGround = true;
    public GameObject player;
    public ParticleSystem player_smoke;
    public ParticleSystem dirtParticle;
    AudioSource PlayerSound;
    public AudioClip JumpSound;
    public AudioClip CrashSound;

    private static Vector3 baseGravity;
    private static bool baseGravityStored;

    private Rigidbody playerRb;
    private Animator plAnimation;

    public bool GameOver;



    // Start is called before the first frame update
    void Start()
    {
        playerRb = GetComponent<Rigidbody>();
        plAnimation = GetComponent<Animator>();
        PlayerSound = playerRb.GetComponent<AudioSource>();

        // The static capture stops a later Start from compounding the scale: with a base of -9.81
        // and GravityMov 2.01, gravity stays near -19.7 rather than -39.7.
        if (!baseGravityStored)
        {
            baseGravity = Physics.gravity;
            baseGravityStored = true;
        }
        Physics.gravity = baseGravity * GravityMov;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && OnGround == true && GameOver == false)
        {

            playerRb.AddForce(Vector3.up * JumpForce, ForceMode.Impulse);
            OnGround = false;
            plAnimation.SetTrigger("Jump_trig");
            dirtParticle.Stop();
            PlayerSound.PlayOneShot(JumpSound, 1.0f);

        }


    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            OnGround = true;
            dirtParticle.Play();

        }

        else if (collision.gameObject.CompareTag("Obstacle"))
        {
            GameOver = true;
            Debug.Log("gameover");
            plAnimation.SetBool("Death_b", true);
            plAnimation.SetInteger("DeathType_int", 1);
            player_smoke.Play();
            dirtParticle.Stop();
            PlayerSound.PlayOneShot(CrashSound, 1.0f);

        }


    }
} 
