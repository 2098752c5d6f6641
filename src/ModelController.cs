/*
 * Animates a character's eyes by swapping the eye image between an open and a closed sprite in an
 * endless coroutine started in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ModelController : MonoBehaviour
{
    public Image eyeImage;
    public Sprite eyeOpen;
    public Sprite eyeClose;
    int eyeCount = 1;


    void Start()
    {
        // Started by name, so StopCoroutine("EyeWinking") can end it.
        StartCoroutine("EyeWinking");
    }

    IEnumerator EyeWinking()
    {

        // Each pass blinks once, once more, twice and then once, with the eyes closed for 0.1
        // seconds each time. A pass lasts 12.3 seconds before it repeats, and yielding at every
        // step keeps the loop from blocking the frame.
        while(true)
        {  
            yield return new WaitForSeconds(3);
            eyeImage.sprite = eyeOpen;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeClose;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeOpen;
            yield return new WaitForSeconds(4);

             eyeImage.sprite = eyeClose;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeOpen;
            yield return new WaitForSeconds(0.2f);
            eyeImage.sprite = eyeClose;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeOpen;

            yield return new WaitForSeconds(3);

            eyeImage.sprite = eyeClose;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeOpen;
            yield return new WaitForSeconds(0.2f);
            eyeImage.sprite = eyeClose;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeOpen;

            yield return new WaitForSeconds(0.2f);

            eyeImage.sprite = eyeClose;
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeOpen;

            yield return new WaitForSeconds(1);

        }
    }

    void Update()
    {
      
    }


}
