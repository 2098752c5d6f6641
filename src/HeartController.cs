/*
 * Shows the saved heart total and a countdown that grants one heart every 300 seconds. Start draws
 * the stored values and schedules CountUpHeart once per second. Each tick reads and writes the
 * countdown and the total through the PlayerPrefs keys "lastminute" and "HeartTotal", so progress
 * carries over between scenes and launches. SecondToClock formats the seconds for the label.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HeartController : MonoBehaviour
{
    public Text heartAmountText;
    public Text heartCountDownText;

    int countDownTimeout;  
    int currentHeart;
    int lastHeartTotal;
    /// <summary>
    /// Starting value of the countdown; counting the tick at zero as well, each cycle lasts 300
    /// seconds.
    /// </summary>
    int timeOut = 299;

    // Use this for initialization
    void Start()
    {      
        countDownTimeout = timeOut;
        currentHeart = PlayerPrefs.GetInt("HeartTotal",0);

        lastHeartTotal = currentHeart;
        heartAmountText.text = currentHeart.ToString();

        int lastCountDown = PlayerPrefs.GetInt("lastminute",timeOut);
        heartCountDownText.text = SecondToClock(lastCountDown);
       

        InvokeRepeating("CountUpHeart",1.0f,1.0f);      
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void CountUpHeart()
    {
        // Stops the repeating call when the application is not in play mode.
        if(!Application.isPlaying){
            CancelInvoke("CountUpHeart");
            return;
        }

        // The countdown is read again from PlayerPrefs on every tick, so the stored value, not the
        // field, is what counts down.
        int lastCountDown = PlayerPrefs.GetInt("lastminute",timeOut);
        countDownTimeout = lastCountDown;


        // At zero a heart is added and the countdown is reset to 299; for that tick the label
        // shows "05:00", which is 300 seconds.
        if(countDownTimeout == 0){
            heartCountDownText.text = SecondToClock(timeOut + 1);
            countDownTimeout = timeOut;

            int total = PlayerPrefs.GetInt("HeartTotal",0) + 1;           
            PlayerPrefs.SetInt("HeartTotal",total);
          
            PlayerPrefs.SetInt("lastminute",countDownTimeout);

            if(total >= 100)heartAmountText.fontSize = 74;

            heartAmountText.text = total.ToString();


        }else if(countDownTimeout > 0){
            // The label shows the value before it is decremented: 299 displays "04:59" and stores
            // 298, and 1 displays "00:01" and stores 0.
            heartCountDownText.text = SecondToClock(countDownTimeout);
            countDownTimeout = countDownTimeout - 1;
            PlayerPrefs.SetInt("lastminute",countDownTimeout);

        }


        // Re-syncs the label with the stored total, so changes made elsewhere appear within a
        // second.
        currentHeart = PlayerPrefs.GetInt("HeartTotal",0);
        if(currentHeart.ToString() != heartAmountText.text){
            heartAmountText.text = currentHeart.ToString();
        }

    }

    String SecondToClock(int second)
    {
        TimeSpan t = TimeSpan.FromSeconds(second);

        string answer = string.Empty;

        // An hour field is added only when there are hours: 3725 gives "01:02:05", while 300 gives
        // "05:00".
        if(t.Hours > 0){
            
            answer = string.Format("{0:D2}:{1:D2}:{2:D2}", 
                t.Hours, 
                t.Minutes, 
                t.Seconds);
                
        }else{
            answer = string.Format("{0:D2}:{1:D2}", 
                t.Minutes, 
                t.Seconds);
        }
       

        return answer;
    }
}
