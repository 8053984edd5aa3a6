/*
 * Plays the player's walking, landing and background sounds from keyboard input each frame,
 * calling AudioController by sound name. Space sets a jump flag that is cleared, with a landing
 * sound, on a later frame when the character controller is grounded, while walking sounds change
 * only when the WASD state differs from the previous frame.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
    bool isWalking;
    bool wasWalking;
    bool isJumping;
    // Start is called before the first frame update
    void Start()
    {
        AudioController.Play("Wind");
        AudioController.Play("Ambient");
    }

    // Update is called once per frame
    void Update()
    {
        //ždenie alebo skákanie
        if(isJumping && GameObject.Find("First Person Controller").GetComponent<CharacterController>().isGrounded)
        {
            AudioController.Play("ActorJumpDown");
            isJumping = false;
        }
        if(Input.GetKeyDown("space"))
        {
            isJumping = true;
        }

        isWalking = false;
        if (Input.GetKey("w") || Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d"))
        {
             isWalking = true;
        }

        // Walking starts the loop once and stopping plays a stop sound, so held keys don't restart
        // it every frame.
        if (isWalking && !wasWalking)
        {
             AudioController.Play("ActorWalk");
        } else if (!isWalking && wasWalking)
        {
             AudioController.Stop("ActorWalk");
             AudioController.Play("ActorWalkStop");
        }

        // Saves this frame's state for the next frame's comparison.
        if (isWalking)
        {
            wasWalking = true;
        } else
        {
            wasWalking = false;
        }

        //prepinanie hudby a ambientu
        if (Input.GetKeyDown("j"))
        {
            // At start Ambient plays and Music does not, so the first J press switches to Music.
            if (AudioController.IsPlaying("Music"))
            {
                AudioController.Stop("Music");
                AudioController.Play("Ambient");

            } else
            {
                AudioController.Stop("Ambient");
                AudioController.Play("Music");

            }
        }

    }
}
