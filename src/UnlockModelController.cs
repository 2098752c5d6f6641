/*
 * Fills the unlock dialog for a model from values held by DressupController.instance and the
 * player's saved coins and hearts. Start compares the totals with the coin price and heart cost
 * and marks each cost with a met or an unmet icon. It shows a note for whatever is short and shows
 * the unlock button only when both costs are covered. UnlockModelNow then spends the cost and
 * records the model as unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockModelController : MonoBehaviour
{
    public Text headerText;
    public Text detailText;
    public Text messageText;
    public GameObject buttonUnlock;
    int coinTotal;
    int heartTotal;

    public GameObject costIconTrue;
    public GameObject costIconFalse;

    public GameObject heartIconTrue;
    public GameObject heartIconFalse;

    void Start()
    {
        // All four icons start hidden, so only the ones chosen below end up visible.
        costIconTrue.SetActive(false);
        costIconFalse.SetActive(false);
        heartIconTrue.SetActive(false);
        heartIconFalse.SetActive(false);

        coinTotal = PlayerPrefs.GetInt ("GoldCoins", 0);
		heartTotal = PlayerPrefs.GetInt ("HeartTotal", 0);
        headerText.text = "Unlock " + DressupController.instance.dialogModelName;

        string detailString = string.Empty;

        // The "#,0" format turns 1500 into "1,500" and 0 into "0".
        detailString = string.Format("Cost: {0} Coins\nHeart: {1} Hearts", 
        DressupController.instance.dialogModelPrice.ToString("#,0"),
        DressupController.instance.dialogModelHeart.ToString("#,0")
        );
        


        if(coinTotal >= DressupController.instance.dialogModelPrice && heartTotal >= DressupController.instance.dialogModelHeart){
            buttonUnlock.SetActive(true);
            costIconTrue.SetActive(true);
            heartIconTrue.SetActive(true);
            messageText.text = string.Empty;
            messageText.enabled = false;

        }else{
            // The met icons are shown first and swapped for unmet ones for each shortage. With a
            // price of 1500 and only 1000 coins but enough hearts, only the coin icon turns unmet
            // and the note names coins.
            messageText.enabled = true;
            costIconTrue.SetActive(true);
            heartIconTrue.SetActive(true);

            if(coinTotal < DressupController.instance.dialogModelPrice && heartTotal < DressupController.instance.dialogModelHeart){
                 messageText.text = string.Format("Note: You don't have\nenough coins & hearts!");
                 costIconFalse.SetActive(true);
                 heartIconFalse.SetActive(true);
                 costIconTrue.SetActive(false);
                 heartIconTrue.SetActive(false);

            }else if(coinTotal < DressupController.instance.dialogModelPrice){
                costIconFalse.SetActive(true);
                costIconTrue.SetActive(false);
                 messageText.text = string.Format("Note: You don't have\nenough coins!");

            }else if(heartTotal < DressupController.instance.dialogModelHeart){

                heartIconFalse.SetActive(true);
                heartIconTrue.SetActive(false);
                 messageText.text = string.Format("Note: You don't have\nenough hearts!");

            }
           
            // In every shortage case the unlock button stays hidden.
            buttonUnlock.SetActive(false);
        }

        detailText.text = detailString;
       

    }

    public void UnlockModelNow()
    {
        // Uses the totals read in Start rather than reading PlayerPrefs again, and subtracts the
        // costs without checking the totals here.
        int finalPoint = coinTotal - DressupController.instance.dialogModelPrice;
        int finalHearts = heartTotal - DressupController.instance.dialogModelHeart;

        PlayerPrefs.SetInt ("HeartTotal", finalHearts);
		PlayerPrefs.SetInt ("GoldCoins", finalPoint);
        DressupController.instance.UpdateCurrentCoins();
        // The model number is appended to the key, so model "3" is saved as "UnlockModel3";
        // int.Parse below throws a FormatException if the model number is not numeric.
        PlayerPrefs.SetInt("UnlockModel" + DressupController.instance.dialogModelNo, 1);
        DressupController.instance.SetCurrentModelActive(int.Parse(DressupController.instance.dialogModelNo));
    }

    void Update()
    {
     
    }


}
