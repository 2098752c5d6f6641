// The host's scene builds: Unity opens these scenes from its scene files; here each scene's objects
// are built in code and hold what the scripts' inspector fields would. The tests use them too.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        PlayerLoop.AddScene("HomeScene", HomeScene);
        PlayerLoop.AddScene("GirlSelectionScene", GirlSelectionScene);
        PlayerLoop.AddScene("MainGameScene", MainGameScene);
    }

    static void HomeScene()
    {
        var home = new GameObject("HomeSceneController", typeof(AudioSource));
        var controller = home.AddComponent<HomeSceneController>();
        controller.audioS = home.GetComponent<AudioSource>();
        Wire(controller, home, "loadingScene");
    }

    static void GirlSelectionScene()
    {
        var game = new GameObject("DressupController", typeof(AudioSource));
        var d = game.AddComponent<DressupController>();
        d.audioCountScore = new AudioClip { name = "audioCountScore" };
        Art(d);
        Wire(d, null, "currentCoinText");
        var heartBar = new GameObject("heartBar");
        Wire(heartBar.AddComponent<HeartController>(), heartBar, "heartAmountText", "heartCountDownText");
        Wire(d, null, "mainMenuScene", "loadingScene", "receptionBG", "girlSelectionScene", "gamePlayScene",
            "comparePopup", "levelCompletePopup", "finalScenePopup", "rateScenePopup");
        d.levelCompletePopup.SetActive(false);
        Host.Button(d.rateScenePopup, d.RateNow, "RateNow"); // the rate dialog's button pays only while it shows

        int[] prices = { 0, 0, 150, 500, 1000 }, hearts = { 0, 0, 3, 10, 20 };
        for (int model = 1; model <= 4; model++)
        {
            var portrait = Child("model" + model, d.girlSelectionScene);
            var eyes = portrait.AddComponent<ModelController>();
            Wire(eyes, portrait, "eyeImage");
            eyes.eyeOpen = d.eyesOpen[model - 1];
            eyes.eyeClose = d.eyeClose[model - 1];
            Wire(d, portrait, new[] { "playNow_Model", "unlock_Model", "iconUnlock_Model" }.Take(model == 1 ? 1 : 3).Select(n => n + model).ToArray());
            if (model > 1) UnlockButton(d, model, prices[model], hearts[model]);
        }

        Wire(d, d.gamePlayScene, "clockObj", "itemsScrollBar", "bodyImage", "eyeImage", "shirtImage", "pantsImage", "dressImage",
            "hairImage", "bagsImage", "shoesImage", "necklaceImage", "extrasImage", "customerMissionFrame");
        d.clockAnimator = d.clockObj.AddComponent<Animator>();
        Wire(d, d.clockObj, "clockText");
        Wire(d, d.customerMissionFrame, "bigCustomerFrame");
        d.bigCustomerFrame.gameObject.AddComponent<Animator>();
        Wire(d, d.bigCustomerFrame.gameObject, Parts("_Customer"));

        Wire(d, d.comparePopup, "percentageImage", "percentageGrayImage", "percentText", "coinsText", "percentAnimator", "lightAnimator", "doneButton");
        Wire(d, d.comparePopup, Parts("_CompareCurrent").Concat(Parts("_CompareTarget")).ToArray());
        d.doneButton.SetActive(false);
        Wire(d, d.finalScenePopup, Parts("_final").Concat(new[] { "yourTargetText", "yourScoreText" }).ToArray());
        foreach (var unpicked in new[] { d._CompareCurrentDressImage, d._CompareCurrentBagsImage, d._CompareCurrentShoesImage,
                     d._CompareCurrentNecklaceImage, d._finalBagsImage, d._finalShoesImage, d._finalNecklaceImage })
            unpicked.enabled = false;
    }

    // The reception: seven seats, the center first, then the top (y 1) and bottom (y 0.2) rows
    // leftward, so that every walk goes toward +x; customers come from three prefabs.
    static void MainGameScene()
    {
        var reception = new GameObject("MainGameController").AddComponent<MainGameController>();
        reception.availableSeatForCustomers = new bool[7];
        reception.seatPositions = new[]
        {
            new Vector3(0, 0.8f, 0), new Vector3(-1, 1, 0), new Vector3(-1, 0.2f, 0), new Vector3(-2, 1, 0),
            new Vector3(-2, 0.2f, 0), new Vector3(-3, 1, 0), new Vector3(-3, 0.2f, 0),
        };
        reception.customers = Enumerable.Range(1, 3).Select(i =>
        {
            var customer = new GameObject("customer" + i, typeof(SpriteRenderer), typeof(Animator), typeof(CustomerController));
            PlayerLoop.Prefab(customer);
            return customer;
        }).ToArray();
        Wire(reception, null, "receptionObj", "receptionMenu", "receptionBackground", "dressingRoomBackground", "dressShop");
        reception.receptionObj.AddComponent<Animator>();
        reception.receptionCharactoerPlayer = new GameObject("CharacterPlayer");
        reception.dressShop.AddComponent<StorePopupController>();
        reception.dressShop.SetActive(false);
        Wire(reception, reception.dressingRoomBackground, "girlBody", "girlEye", "girlShirts", "girlPants", "girlDresses", "girlHair",
            "girlBags", "girlShoes", "girlNecklace");
    }

    // Placeholder art: sprites named after the array and the index, no pictures. Each level's two
    // missions, one dress set and one of separates, wear sprites of that level's arrays.
    static void Art(DressupController d)
    {
        foreach (var field in typeof(DressupController).GetFields().Where(f => f.FieldType == typeof(Sprite[])))
        {
            int count = field.Name == "girls" ? 1 : field.Name.StartsWith("eye") ? 4 : field.Name.Contains("Level") ? 3 : 0;
            field.SetValue(d, Enumerable.Range(0, count).Select(i => new Sprite { name = field.Name + "_" + i }).ToArray());
        }
        for (int level = 1; level <= 4; level++)
        {
            Sprite[] Items(string kind) => (Sprite[])typeof(DressupController).GetField(kind + "Level" + level).GetValue(d);
            var missions = Enumerable.Range(0, 2).Select(i => new DressupController.DressUpSetClass
            {
                myDressType = (DressupController.DressUpSetClass.DressType)i,
                dressesLevel = Items("dresses")[i],
                shirtsLevel = Items("shirts")[i],
                pantsLevel = Items("pants")[i],
                shoesLevel = Items("shoes")[i],
                hairStyle1 = Items("hair")[i],
                hairStyle2 = Items("hair")[i + 1],
            });
            typeof(DressupController).GetField("missionLevel" + level).SetValue(d, missions.ToArray());
        }
    }

    // Fills the dialog fields that UnlockModelController reads, which a Unity button can't, and
    // opens a fresh dialog, whose Start reads the coins and hearts of that moment. UnlockModelNow
    // checks nothing, so it answers only through buttonUnlock, which Start shows when both suffice.
    static void UnlockButton(DressupController d, int model, int price, int hearts)
    {
        var button = (GameObject)typeof(DressupController).GetField("unlock_Model" + model).GetValue(d);
        Host.Button(button, () =>
        {
            d.dialogModelNo = model.ToString();
            d.dialogModelHeart = hearts;
            d.UnlockModel("Model " + model, price);
            var dialog = new GameObject("unlockDialog");
            var unlock = dialog.AddComponent<UnlockModelController>();
            Wire(unlock, dialog, "headerText", "detailText", "messageText", "buttonUnlock",
                "costIconTrue", "costIconFalse", "heartIconTrue", "heartIconFalse");
            Host.Button(unlock.buttonUnlock, unlock.UnlockModelNow, "UnlockModelNow");
            Host.Button(Child("close", dialog), () => dialog.SetActive(false));
        });
    }

    static string[] Parts(string prefix) =>
        new[] { "Body", "Eye", "Shirt", "Pants", "Dress", "Hair", "Bags", "Shoes", "Necklace" }.Select(p => prefix + p + "Image").ToArray();

    /// <summary>Gives each named field of the script an object of that name; an Image starts with a sprite of that name.</summary>
    static void Wire(object script, GameObject parent, params string[] fields)
    {
        foreach (var name in fields)
        {
            var field = script.GetType().GetField(name);
            var type = field.FieldType;
            var o = Child(name, parent, type == typeof(GameObject) ? Type.EmptyTypes : new[] { type });
            if (o.GetComponent<Image>() is Image image) image.sprite = new Sprite { name = name };
            field.SetValue(script, type == typeof(GameObject) ? o : o.GetComponent(type));
        }
    }

    static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        var o = new GameObject(name, components);
        o.transform.parent = parent?.transform;
        return o;
    }
}
