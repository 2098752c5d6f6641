/*
 * Walks one customer sprite rightward from where it spawned to its assigned seat, then snaps it
 * there. The seat's y picks the sorting layer and animator state: 0.2 is the bottom row, 1 is the
 * top row and 0.8 is the center. Awake starts two coroutines together, the first walk to the seat
 * and a watcher on MainGameController._instance. When that shared flag is raised, the watcher
 * walks the center customer off to x 8 and parks it. It then clears the flag and raises
 * canCustomerMoveToAvailableSeat. MoveToAvailableSeat reruns the walk toward whatever destination
 * another script has set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerController : MonoBehaviour
{
    bool isOnSeat;
    /// <summary>
    /// Ends the goToAvailableSeat loop; MoveToAvailableSeat resets it to false so the loop can run
    /// again.
    /// </summary>
    bool isOnNewSeat;
    bool isGotoDressingRoom;
    Vector3 startingPosition;
    /// <summary>
    /// Seat target assigned from outside after spawning; its y must exactly equal 0.2, 1 or 0.8, or
    /// the arrival code changes neither the layer nor the animator.
    /// </summary>
    public Vector3 destination;
    string TopLayer = "TopPlayer";
    string BottomLayer = "BottomPlayer";
    float speed = 2f;
    /// <summary>
    /// True only after arriving at a y 0.8 seat; only such a customer reacts to the dressing-room
    /// flag.
    /// </summary>
    public bool isCenter;
    SpriteRenderer sprite;
    Animator playerAnimator;
    float timeVariance;

    void Awake()
    {
        startingPosition = transform.position;
        playerAnimator = gameObject.GetComponent<Animator>();
        // StartCoroutine runs each coroutine up to its first yield at once, so the first step of
        // goToSeat happens inside Awake.
        StartCoroutine(goToSeat());
        StartCoroutine(GotoDressingRoom());
    }

    IEnumerator GotoDressingRoom() {
        while (!isGotoDressingRoom) {
            // Re-checked every frame; a customer that is not at the center only yields here.
            while (MainGameController._instance.isCustomerGotoTheDressingRoom)
            {
                if(isCenter) {
                    playerAnimator.SetBool("isWalk", true);
                    playerAnimator.SetBool("isWait", false);
                    playerAnimator.SetBool("isCenter", false);
                    // Speed is 2 units per second, so at 60 fps each frame adds about 0.033 to x,
                    // while y stays pinned to destination.y.
                    transform.position = new Vector3(transform.position.x + (Time.deltaTime * speed), destination.y, transform.position.z );
                    if (transform.position.x >= 8) {
                        isGotoDressingRoom = false;
                        // Clearing the shared flag stops this loop for every customer, and
                        // clearing isCenter keeps this one from reacting again.
                        MainGameController._instance.isCustomerGotoTheDressingRoom = false;
                        isCenter = false;
                        GotoDefaultPosition();
                        // The center seat is free now: the queue moves up.
                        MainGameController._instance.canCustomerMoveToAvailableSeat = true;
                        yield return 0;
                    }
                }
               
                yield return 0;
            }
            yield return 0;
        }
    }
    /// <summary>
    /// Parks the customer off to the left at the center row's y.
    /// </summary>
    public void GotoDefaultPosition() {
        this.transform.position = new Vector3(-5, 0.8f, 0.2f);
    }

    /// <summary>
    /// goToAvailableSeat reads destination every frame, so it should already hold the new seat.
    /// </summary>
    public void MoveToAvailableSeat() {
        playerAnimator.SetBool("isWalk", true);
        playerAnimator.SetBool("isWait", false);
        playerAnimator.SetBool("isCenter", false);
        isOnNewSeat = false;
        StartCoroutine(goToAvailableSeat());
    }

    IEnumerator goToAvailableSeat() {
        timeVariance = Random.value;
        while (!isOnNewSeat) {
           
            // Movement is rightward only; a seat at x 1 for a customer at x 3 passes the check on
            // the first frame and snaps at once.
            transform.position = new Vector3(transform.position.x + (Time.deltaTime * speed), destination.y, transform.position.z );
            if (transform.position.x >= destination.x) {
                isOnNewSeat = true;
                // Snapping removes the overshoot of the last frame's step.
                transform.position = new Vector3(destination.x, destination.y, destination.z);
                // Exact float equality, so only these literal row values select a layer.
                if (destination.y == 0.2f) {
                    sprite = GetComponent<SpriteRenderer>();
                    if (sprite) {
                        sprite.sortingLayerName = BottomLayer;
                        playerAnimator.SetBool("isWalk", false);
                        playerAnimator.SetBool("isWait", true); 
                    }
                }
                if (destination.y == 1) {
                    sprite = GetComponent<SpriteRenderer>();
                    if (sprite) {
                        sprite.sortingLayerName = TopLayer;
                        playerAnimator.SetBool("isWalk", false);
                        playerAnimator.SetBool("isWait", true); 
                    }
                }
                if (destination.y == 0.8f) {
                    sprite = GetComponent<SpriteRenderer>();
                    if (sprite) {
                        sprite.sortingLayerName = TopLayer;
                        playerAnimator.SetBool("isWalk", false);
                        playerAnimator.SetBool("isCenter", true);
                        isCenter = true;
                    }
                }
                yield break;
            }
            yield return 0;
        }
    }

    IEnumerator goToSeat(){
        timeVariance = Random.value;
        // isOnSeat is only ever set true, so this first walk runs once per customer.
        while (!isOnSeat) {
            transform.position = new Vector3(transform.position.x + (Time.deltaTime * speed), destination.y, transform.position.z );
            if (transform.position.x >= destination.x) {
                isOnSeat = true;
                transform.position = new Vector3(destination.x, destination.y, destination.z);
                if (destination.y == 0.2f) {
                    sprite = GetComponent<SpriteRenderer>();
                    if (sprite) {
                        sprite.sortingLayerName = BottomLayer;
                        playerAnimator.SetBool("isWalk", false);
                        playerAnimator.SetBool("isWait", true); 
                    }
                }
                if (destination.y == 1) {
                    sprite = GetComponent<SpriteRenderer>();
                    if (sprite) {
                        sprite.sortingLayerName = TopLayer;
                        playerAnimator.SetBool("isWalk", false);
                        playerAnimator.SetBool("isWait", true); 
                    }
                }
                if (destination.y == 0.8f) {
                    sprite = GetComponent<SpriteRenderer>();
                    if (sprite) {
                        sprite.sortingLayerName = TopLayer;
                        playerAnimator.SetBool("isWalk", false);
                        playerAnimator.SetBool("isCenter", true);
                        isCenter = true;
                    }
                }
                yield break;
            }
            yield return 0;
        }
    }
}
