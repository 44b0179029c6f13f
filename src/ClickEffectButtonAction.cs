/*
 * Drives every tappable button and shop item in the scene. When isClicked is set, Update grows the
 * object's scale back toward its starting scale. Once both axes reach it, ButtonAction runs the
 * action chosen by the GameObject's name through the shared MainBaby, its shop, forms and stats.
 * Resize is meant to be called before setting isClicked so the object visibly shrinks and then
 * pops back. Without it the scale is already at maximum and the action fires on the next frame.
 */
using UnityEngine;

public class ClickEffectButtonAction : MonoBehaviour {

    private float mNewX;

    private float mNewY;

    private float mMaxX;

    private float mMaxY;

    /// <summary>
    /// Never assigned, so it stays 0 and Resize collapses the button to zero scale.
    /// </summary>
    private float mMin;

    public float mScaleSpeed = 1f; 

    public bool isClicked;
    
    MainBaby main;

	void Start () {
        InitScene();
	}

    private void InitScene()
    {
        // The scale at startup is taken as the full size that the click animation returns to.
        mMaxX = transform.localScale.x;
        mMaxY = transform.localScale.y;
        mNewX = mMaxX;
        mNewY = mMaxY;
        main = GameObject.Find(MainPrefs.GAMEOBJECT_BABY).GetComponent<MainBaby>();
    }

	void Update () {
		if (isClicked)
        {
            mNewX += Time.deltaTime * mScaleSpeed;
            mNewY += Time.deltaTime * mScaleSpeed;

            // Clamping to exactly mMaxX and mMaxY is what lets the float equality test below
            // succeed.
            if (mNewX > mMaxX)
            {
                mNewX = mMaxX;
            }

            if (mNewY > mMaxY)
            {
                mNewY = mMaxY;
            }

            // For example, with a full size of 1 and mScaleSpeed 1, growth from 0 takes about one
            // second before the action runs. Clearing isClicked first makes it run once per click.
            if (mNewX == mMaxX && mNewY == mMaxY)
            {
                isClicked = false;
                ButtonAction();
            }

            transform.localScale = new Vector3(mNewX, mNewY, transform.localScale.z);
        }
	}

    public void Resize()
    {
        mNewX = mMin;
        mNewY = mMin;
    }

    /// <summary>
    /// Matches names built from a prefix plus an index, so an item's position in its array ties it
    /// to its GameObject name.
    /// </summary>
    private void CheckForShopItem()
    {
        for (int i = 0; i < main.shop.eyes.Length; i++)
        {
            if (name.Equals(MainPrefs.SHOP_ITEM_EYES + i))
            {
                main.shop.PreviewEyes(i);
                main.forms.ShowPreview(true);
            }
        }

        for (int i = 0; i < main.shop.hair.Length; i++)
        {
            if (name.Equals(MainPrefs.SHOP_ITEM_HAIR + i))
            {
                main.shop.PreviewHair(i);
                main.forms.ShowPreview(true);
            }
        }

         for (int i = 0; i < MainPrefs.SKINS_COLOR.Length; i++)
        {
            if (name.Equals(MainPrefs.SHOP_ITEM_SKIN + i))
            {
                main.shop.PreviewSkin(i);
                main.forms.ShowPreview(true);
            }
        }

         // Indices 0–3 load scene i after showing the loading object and saving progress. Indices
         // 4–6 open GAMES_LINK[i - 4], so index 5 uses entry 1.
         for (int i = 0; i < 7; i++)
         {
             if (name.Equals(MainPrefs.BUTTON_GAMES + i))
             {
                 if (i < 4)
                 {
                     main.mainStats.loading.SetActive(true);
                     main.SaveProgress();
                     Application.LoadLevel(i);
                 }
                 else
                 {
                     Application.OpenURL(MainPrefs.GAMES_LINK[i - 4]);
                 }
             }
         }
    }
 
    private void ButtonAction()
    {
        // The name checks that follow are separate ifs, not else-ifs, so every block whose name
        // matches runs.
        CheckForShopItem();

        if (name.Equals(MainPrefs.BUTTON_SLEEP))
        {
            // Sleeping starts only when no other baby activity is running. In any other case
            // goSleep is simply cleared.
            if  (!main.goSleep && !main.isMilking && !main.isWalking && !main.isChangingDiapers)
            {
               // Sends the navigation agent toward the sleep target and flips the camera, and
               // blocks free movement while it walks there.
               main.agent.SetDestination(main.sleepTarget.transform.position);
               main.goSleep = true;
               main.cameraMovement.swapCamera = true;
               main.cameraMovement.cameraDirection = true;
               main.canMove = false;
            }
            else
            {
                main.goSleep = false;
            }
        }

        if (name.Equals(MainPrefs.BUTTON_MILK))
        {
            // A carton is used only when the stock is above zero. Otherwise the milk hint appears
            // and the count stays unchanged.
            if (main.mainStats.milk > 0)
            {
                main.StartMilking();
                main.mainStats.milk--;
                main.mainStats.UpdateMilkCount();
            }
            else
            {
                main.shop.hint.ShowHint(main.shop.hint.HINT_TYPE_MILK);
            }
        }

        if (name.Equals(MainPrefs.BUTTON_DIAPER))
        {
            // Here the diaper count is only checked. This method never decrements it.
            if (main.mainStats.diaper > 0)
            {
                main.StartChangeDiaper();
              
            }
            else
            {
                 main.shop.hint.ShowHint(main.shop.hint.HINT_TYPE_DIAPER);
            }
        }

        if (name.Equals(MainPrefs.BUTTON_ABOUT))
        {
            main.forms.ShowForm(MainPrefs.FORM_ABOUT);
        }

        if (name.Equals(MainPrefs.BUTTON_FORM_OK))
        {
            main.forms.HideForms();
        }

        if (name.Equals(MainPrefs.BUTTON_SHOP))
        {
            main.forms.ShowForm(MainPrefs.FORM_SHOP);
        }

        // Confirming a preview closes the forms and the preview, then applies the chosen items.
        if (name.Equals(MainPrefs.BUTTON_PREVIEW_OK))
        {
            main.forms.HideForms();
            main.forms.ShowPreview(false);
            main.shop.ApplyItems();
        }

        if (name.Equals(MainPrefs.BUTTON_PREVIEW_X))
        {
            // Cancelling a preview restores the previous items and reopens the shop, so the player
            // lands back where they started.
            main.forms.ShowPreview(false);
            main.shop.ResetLastItems();
            main.forms.ShowForm(MainPrefs.FORM_SHOP);
        }

        if (name.Equals(MainPrefs.BUTTON_FUN))
        {
            main.forms.ShowForm(MainPrefs.FORM_GAMES);
        }

        if (name.Equals(MainPrefs.SHOP_ITEM_MILK))
        {
            main.shop.BuyMilk();
        }

        if (name.Equals(MainPrefs.SHOP_ITEM_DIAPER))
        {
            main.shop.BuyDiaper();
        }

        if (name.Equals(MainPrefs.BUTTON_INVITATION))
        {
            main.forms.ShowForm(MainPrefs.FORM_INVITE);
        }

        if (name.Equals(MainPrefs.BUTTON_NAME))
        {
            main.mainStats.SetNewName();
        }

        if (name.Equals(MainPrefs.BUTTON_DAILY))
        {
            main.forms.ShowForm(MainPrefs.FORM_DAILY);
        }

        if (name.Equals(MainPrefs.BUTTON_RATE))
        {
            main.forms.HideForms();
            Application.OpenURL(MainPrefs.LINK_RATE);
            // Writes 2 under the rating key after opening the rating link.
            PlayerPrefs.SetInt(MainPrefs.PREFS_RATE, 2);
        }

        if (name.Equals(MainPrefs.BUTTON_ABOUT_GAMES))
        {
            Application.OpenURL(MainPrefs.LINK_MORE_GAMES);
        }

        if (name.Equals(MainPrefs.BUTTON_ABOUT_GOOGLE_PLUS))
        {
            Application.OpenURL(MainPrefs.LINK_GOOGLE_PLUS);
        }

        if (name.Equals(MainPrefs.BUTTON_VIDEO))
        {
            // The ads object is looked up on every press rather than cached.
            GameObject ads = GameObject.Find(MainPrefs.GAMEOBJECT_ADS);
            VungleAndroidVideo vungle = ads.GetComponent<VungleAndroidVideo>();
            vungle.ShowVideo();
        }

         if (name.Equals(MainPrefs.BUTTON_RECORDING))
        {
            // A single button toggles between starting and stopping a recording, based on the
            // current state.
            if (Everyplay.IsRecording())
            {
                Everyplay.StopRecording();
            }
            else
            {
               Everyplay.StartRecording();
            }
        }

        if (name.Equals(MainPrefs.BUTTON_ENTER_ADRESS))
        {
            main.connect.SetAdress();
        }

        if (name.Equals(MainPrefs.BUTTON_INVITE_OK))
        {
            // Progress is saved before connecting, so the current state is stored first.
            main.SaveProgress();
            main.connect.ConnectToServer();
            main.forms.HideForms();
        }
    }
}
