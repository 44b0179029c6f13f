using UnityEngine;

/// <summary>
/// Buys milk and diapers, and previews and applies the eye, hair and skin styles. A tick object is
/// moved under the slot of the applied choice.
/// </summary>
public class Shoping : MonoBehaviour
{
    Main main;                                                  //компонент главных характериситкиа

    public int item;                                            //индекс выбранного предмета
    private int currentItem;                                    //переменная временного вранения индекса предмета

    /// <summary>
    /// These are indexes into tickItemBought, not the PART_ indexes used for bodyParts.
    /// </summary>
    public readonly int EYES = 0;                               //тип предмета "глаза"
    public readonly int HAIR = 1;                               //тип предмета "волосы"
    public readonly int SKIN = 2;                               //тип предмета "кожа"

    public Hint hint;                                           //компонент подсказки

    #region Указатели на исходную информацию предметов для шопинга
    public Texture[] eyes = new Texture[3];                     //текстуры цветов глаз
    public Texture[] hair = new Texture[2];                     //текстура волос ребенка (куплены и не куплены)
    public GameObject[] bodyParts = new GameObject[4];          //цели предметов (на какие объекты будут приминены текстуры/цвет/цвета)
    #endregion

    #region Указатели на основной обьект игры
    public GameObject[] tickItemBought = new GameObject[3];                     //обьект типа TickItemBought - определитель типа предмета (каждый отдельный предмет для шопинга - глаза/волосы/кожа
    public GameObject[] tickItemEyesBought = new GameObject[3];                 //обьекты глаз в позициях TickItemEyesPosition
    public GameObject[] tickItemHairBought = new GameObject[2];                 //волос в позициях TickItemEyesPosition
    public GameObject[] tickItemSkinBought = new GameObject[3];                 //кожи в позициях TickItemEyesPosition

    private Vector3 localTickPosition = new Vector3(0.41f, -0.06f, -0.01f);     //локальная позиция предмета в выбранном категории
    #endregion

    #region Указатели на элементы ввода вывода аудио
    private AudioSource myAudio;                                //компонент вывода аудио информации
    public AudioClip buySound;                                  //аудиофайл звука при покупке памперса или молока для бутылочки
    #endregion

    void Start()
    {
        myAudio = GetComponent<AudioSource>();                  //инициализация ввода/вывода аудио
        main = GetComponent<Main>();                            //инициализация главного компонента
        ResetLastItems();                                       //сброс всех позиций (выводит позиции, которые были любимыми)
    }

    //покупка одной бутылочки молока
    public void BuyMilk()
    {
        // The purchase needs money >= cost, so money never goes below zero from buying. If money
        // is short, a money hint is shown and nothing changes.
        if(main.money >= MainPrefs.SHOP_MILK_COST)              //проверка на наличие необходимой суммы
        {
            main.money -= MainPrefs.SHOP_MILK_COST;             //вычитание кол-ва денег
            main.milk++;                                        //интирация кол-ва бутылочек
            // The values are set without PlayerPrefs.Save, so they reach disk on the next Save
            // call elsewhere, or when the app exits.
            PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY, main.money);              //сохранение в PlayerPrefs кол-ва денег
            PlayerPrefs.SetInt(MainPrefs.PREFS_MILK, main.milk);                //сохранение в PlayerPrefs кол-ва бутылочек молока
            main.UpdateMilkCount();                                             //обновление инфы о молоке
            main.UpdateMoneyInfo();                                             //обновление инфы о денгах
            myAudio.PlayOneShot(buySound);                                      //проигрывание аудиофайла
        }
        else                                                                    //в противном случае
        {
            hint.ShowHint(hint.HINT_TYPE_MONEY);                                //показ подсказки денег
        }
    }

    //покупка одного памперса
    public void BuyDiaper()
    {
        if (main.money >= MainPrefs.SHOP_DIAPER_COST)           //проверка на наличие необходимой суммы
        {
            main.money -= MainPrefs.SHOP_DIAPER_COST;           //вычитание кол-ва денег
            main.diaper++;                                      //интирация кол-ва памперсов
            PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY, main.money);              //сохранение в PlayerPrefs кол-ва денег
            PlayerPrefs.SetInt(MainPrefs.PREFS_DIAPER, main.diaper);            //сохранение в PlayerPrefs кол-ва памперсов
            main.UpdateDiaperCount();                                           //обновление инфы о памперсах
            main.UpdateMoneyInfo();                                             //обновление инфы о денгах
            myAudio.PlayOneShot(buySound);                                      //проигрывание аудиофайла
        }
        else                                                                    //в противном случае
        {
            hint.ShowHint(hint.HINT_TYPE_MONEY);                                //показ подсказки денег
        }
    }

    //превью глаз
    public void PreviewEyes(int index)
    {
        bodyParts[MainPrefs.PART_EYE_LEFT].GetComponent<Renderer>().material.mainTexture = eyes[index];         //выбор текстуры левого глаза (активное состояние шопинга)
        bodyParts[MainPrefs.PART_EYE_RIGHT].GetComponent<Renderer>().material.mainTexture = eyes[index];        //выбор текстуры правого глаза (активное состояние шопинга)
        currentItem = index;                                                    //хранение выбранного глаза
        // PART_EYE_LEFT stands for both eyes; ApplyItems reads it as the eye category.
        item = MainPrefs.PART_EYE_LEFT;                                         //выбранный шопинг - левый глаз
    }

    //превью волос
    public void PreviewHair(int index)
    {
        bodyParts[MainPrefs.PART_HAIR].GetComponent<Renderer>().material.mainTexture = hair[index];             //выбор текстуры волос (активность состояния шопинга)
        currentItem = index;                                                    //хранение выбранной текстуры
        item = MainPrefs.PART_HAIR;                                             //выбранный шопинг - волосы
    }

    //превью кожи
    public void PreviewSkin(int index)
    {
        // Skin uses a colour from SKINS_COLOR and not a texture. The index must be within that
        // array.
        bodyParts[MainPrefs.PART_BODY].GetComponent<Renderer>().material.color = MainPrefs.SKINS_COLOR[index];  //выбор цвета кожи (активность состояния шопинга)
        currentItem = index;                                                    //хранение выбранного цвета кожи
        item = MainPrefs.PART_BODY;                                             //выбранный шопинг - кожа
    }

    //сброс всех выбранных элементов
    public void ResetLastItems()
    {
        LoadTick();                                                             //выставить все ветки по умолчанию
        // Keys that have never been saved read as 0, so on a first run the first option in each
        // category is shown.
        PreviewEyes(PlayerPrefs.GetInt(MainPrefs.PREFS_EYES));                  //выбор последних выбранных глаз
        PreviewHair(PlayerPrefs.GetInt(MainPrefs.PREFS_HAIR));                  //выбор последних выбранных волос
        // The skin preview runs last, so item is left as PART_BODY after a reset.
        PreviewSkin(PlayerPrefs.GetInt(MainPrefs.PREFS_SKIN));                  //выбор последней выбранной кожи
    }

    //перемещение видимости веток
    private void LoadTick()
    {
        // The tick is re-parented under the slot of the saved choice. It is positioned only after
        // that, because the local position is relative to the new parent.
        tickItemBought[EYES].transform.parent = tickItemEyesBought[PlayerPrefs.GetInt(MainPrefs.PREFS_EYES)].transform;         //отображать верку по умолчанию для глаз
        tickItemBought[HAIR].transform.parent = tickItemHairBought[PlayerPrefs.GetInt(MainPrefs.PREFS_HAIR)].transform;         //отображать верку по умолчанию для волос
        tickItemBought[SKIN].transform.parent = tickItemSkinBought[PlayerPrefs.GetInt(MainPrefs.PREFS_SKIN)].transform;         //отображать верку по умолчанию для кожи
        SetTicks();                                                             //выстваить все ветки на дефолтную позицию (на один обьект родителя)
    }

    private void SetTicks()
    {
        for(int i = 0; i < tickItemBought.Length; i++)                          //выставить все ветки на дефолтную позицию (на один обьект родителя)
        {
            tickItemBought[i].transform.localPosition = localTickPosition;
        }
    }

    //примененеие установленных предметов
    public void ApplyItems()
    {
        // Only the category last previewed is stored. Previewing eyes and then hair, and then
        // applying, saves only the hair.
        if(item == MainPrefs.PART_EYE_LEFT)                                     //проверка на применение предмета - глаза
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_EYES, currentItem);              //установка в PlayerPrefs выбраных глаз
            tickItemBought[EYES].transform.parent = tickItemEyesBought[currentItem].transform;      //выбор ветки предмета - глаза
        }

        if (item == MainPrefs.PART_HAIR)                                        //проверка на применение предмета - волосы
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_HAIR, currentItem);              //установка в PlayerPrefs выбраных волос
            tickItemBought[HAIR].transform.parent = tickItemHairBought[currentItem].transform;      //выбор ветки предмета - волосы
        }

        if (item == MainPrefs.PART_BODY)                                        //проверка на применение предмета - кожа
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_SKIN, currentItem);              //установка в PlayerPrefs выбранной кожи
            tickItemBought[SKIN].transform.parent = tickItemSkinBought[currentItem].transform;      //выбор ветки предмета - кожа
        }

        // After re-parenting, the tick keeps its world position, so its local offset must be set
        // again.
        SetTicks();                                                             //выставить все ветки на дефолтную позицию (на один обьект родителя)
    }
}
