using UnityEngine;

/// <summary>
/// Holds the saved counters for level, money, milk, diapers and the name, and pushes them into
/// every TextMesh that shows them. The Update methods must be called after any change, or the
/// labels go stale.
/// </summary>
public class Main : MonoBehaviour
{
    #region Указатели на основные значения
    public int level;                                   //значение уровня
    public int money;                                   //количество денег
    public string babyName;                             //имя бейби
    public int milk;                                    //количество бутылочек молока
    public int diaper;                                  //количество памперсов
    #endregion

    #region Указатели на необходимые объекты
    public GameObject loading;                          //объект загрузки (скрывается при запуске)
    #endregion

    #region Указатели на компоненты
    /*
     * [0] - основной
     * [1] - магазина
     * [2] - окна приглашения
     */
    public TextMesh[] levelText = new TextMesh[2];      //Обьекты с позицией реднига, отображающие текст уровня
    public TextMesh[] moneyText = new TextMesh[2];      //Обьекты с позицией реднига, отображающие текст денег
    public TextMesh[] milkText = new TextMesh[5];       //Обьекты с позицией реднига, отображающие текст бутылочек с молоком
    public TextMesh[] diaperText = new TextMesh[5];     //Обьекты с позицией реднига, отображающие текст памперсов
    public TextMesh[] nameText = new TextMesh[2];       //Обьекты с позицией реднига, отображающие текст имени ребенка

    #endregion

    #region Величины констант
    private TouchScreenKeyboard mKeyboard;              //Ползователская клавиатура (при смене имени)

    private int maxNameLength = 6;                      //Максимально-доступная величина имени
    private bool isSettingName = false;                 //Метка состояния смены имен бейби (активна)
    #endregion

    #region Служебные инстанции
    [HideInInspector]
    public Invite invite;                               //ссылка на компонент приглашения друзей в собственной реализации
    #endregion

    #region Дополнительные указатели
    public GameObject[] disconnectForms = new GameObject[2];    //формы, сообщающие пользователю о подключении к сети интернет
    #endregion
    /// <summary>
    /// StartCheck must run before the Update calls, because it loads the values those calls
    /// display.
    /// </summary>
    void Start ()
    {
        InitScene();        //инициализация сцены
        StartCheck();       //провнрка данных в PlayerPrefs
        UpdateNameInfo();   //обновить информацию об имени ребенка
        UpdateMoneyInfo();  //обновить информацию о количестве денег
        UpdateLevelInfo();  //обновить информацию о количестве уровня
        UpdateDiaperCount();//обновить информацию о количестве памперсов
        UpdateMilkCount();  //обновить информацию о количестве молока
    }

    //активность форм при отсутвии подключения к интернету
    //требуется для Invite.cs
    public void SetDisconnectFormActivity(bool activity)
    {
        for(int i = 0; i < disconnectForms.Length; i++)
        {
            disconnectForms[i].SetActive(activity);
        }
    }

    //инициализация сцены
    //подключение компонентов
    private void InitScene()
    {
        invite = GetComponent<Invite>();                                            //Получить компонент Invite
        RestoreOrientation();                                                       //фиксация ориентации на стартовом экране
        loading.SetActive(false);                                                   //скрытие объекта загрузки
    }

    //Фиксация ориентации на стартовом экране
    private void RestoreOrientation()
    {
        if(Screen.orientation != ScreenOrientation.Portrait )                       //если ориентация экрана не соответствует (вертикальное положение)
        {
            Screen.orientation = ScreenOrientation.Portrait;                        //исправить ориентацию экрана (вертикальное положение)
        }
    }

    //вызов формы смены имени
    public void SetNewName()
    {
        mKeyboard = TouchScreenKeyboard.Open(babyName, TouchScreenKeyboardType.Default, false, false, false , false );  //вызов формы смены имени
        isSettingName = true;                                                                                           //режим смены имени (активен)
    }

    //проверка на выполнение смены имени
    void Update ()
    {
        // The keyboard is polled every frame because TouchScreenKeyboard does not give a callback
        // when editing ends.
        if (mKeyboard != null && isSettingName)                                                                         //если клавиатура активна и установлен режим смены имени 
        {
            // The text is cut while the user types, so a name is never longer than maxNameLength
            // (6). For example, typing "Alexandra" is trimmed to "Alexan".
            if(mKeyboard.text.Length > maxNameLength)                                                                   //проверка на ограничение длины имени ребенка
            {
                mKeyboard.text = mKeyboard.text.Substring(0, maxNameLength);                                            //если найдено превышение - обрезать строку
            }

            if (mKeyboard.done)                                                                                         //проверка на внесения записи клавиатуры
            {
                // An empty entry falls back to the default name, so the name labels are never left
                // blank.
                if (mKeyboard.text.Equals(string.Empty))                                                                //проверка на пустоту строки клавиатуры
                {
                    ApplyNewName(MainPrefs.DEFAULT_NAME);                                                               //если строка пуста - устанавливается имя по умолчанию
                }
                else
                {
                    ApplyNewName(mKeyboard.text);                                                                       //в случае если имя установлено - происходит смена имени ребенка в интерфейсе и сохранение в PlayerPrefs
                }

                // The flag is cleared only after done, so one Open call leads to exactly one
                // ApplyNewName.
                isSettingName = false;                                                                                  //установка режима смены имени на "неактивен"
            }
        }
    }

    //смена имени в PlayerPrefs и update информации имени ребенка
    void ApplyNewName(string newName)
    {
        babyName = newName;                                                 //внесение изменений в имя ребенка
        // The name is saved right away with PlayerPrefs.Save, so it survives even if the game is
        // killed without a quit event.
        PlayerPrefs.SetString(MainPrefs.PREFS_NAME, babyName);              //применение информации в PlayerPrefs
        PlayerPrefs.Save();                                                 //сохранение изменений в PlayerPrefs
        UpdateNameInfo();                                                   //вызов метода update информации об имени ребенка
    }

    //update информации об имени ребенка
    public void UpdateNameInfo()
    {
        for(int i = 0; i < nameText.Length; i++)                            //управление TextMesh
        {
            nameText[i].text = babyName;                                    //изменение информации в TextMesh
        }
    }

    //update информации об количестве бутылочек молока
    public void UpdateMilkCount()
    {
        for(int i = 0; i < milkText.Length; i++)                            //управление TextMesh
        {
            milkText[i].text = milk.ToString();                             //изменение информации в TextMesh и преобразование в строковое значение
        }
    }
    
    //update информации об количестве памперсов
    public void UpdateDiaperCount()
    {
        for(int i = 0; i < diaperText.Length; i++)                          //управление TextMesh
        {
            diaperText[i].text = diaper.ToString();                         //изменение информации в TextMesh и преобразование в строковое значение
        }
    }

    //проверка перед стартом (при первом старте игры посылает дефолтные запросы в PlayerPrefs и запоминает их)
    private void StartCheck()
    {
        // GetInt returns 0 for a missing key, so a fresh install is detected as a first start.
        int firstStart = PlayerPrefs.GetInt(MainPrefs.PREFS_FIRST_STRAT);       //проверка ключа "первый старт ли игры?"
        
        if(firstStart == 0)                                                     //если первый старт - задать дефолтные значения
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY, MainPrefs.DEFAULT_MONEY_VALUE);           //дефолтное значение денег
            PlayerPrefs.SetInt(MainPrefs.PREFS_MILK, MainPrefs.DEFAULT_MILK_VALUE);             //дефолтное значение молока
            PlayerPrefs.SetInt(MainPrefs.PREFS_DIAPER, MainPrefs.DEFAULT_DIAPER_VALUE);         //дефолтное значение памперсов
            PlayerPrefs.SetInt(MainPrefs.PREFS_LEVEL, MainPrefs.BABY_LEVEL_MIN);                //дефолтное значение уровня
            PlayerPrefs.SetString(MainPrefs.PREFS_NAME, MainPrefs.DEFAULT_NAME);                //дефолтное значение имени ребенка
            // The flag is written last, after all the default values.
            PlayerPrefs.SetInt(MainPrefs.PREFS_FIRST_STRAT, 1);                                 //значение "первый страт игры"
        }

        //перенос всех дефолтных значений из PlayerPrefs
        money = PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY);                                              //количество денег
        milk = PlayerPrefs.GetInt(MainPrefs.PREFS_MILK);                                                //количество бутылочек молока
        diaper = PlayerPrefs.GetInt(MainPrefs.PREFS_DIAPER);                                            //количество памперсов
        babyName = PlayerPrefs.GetString(MainPrefs.PREFS_NAME);                                         //имя ребенка
        level = PlayerPrefs.GetInt(MainPrefs.PREFS_LEVEL);                                              //уровень ребенка

        // Only the upper bound of the level is clamped here; the lower bound is not checked.
        if (level > MainPrefs.BABY_LEVEL_MAX)                                                           //если уровень вышел за рамки при инициализации
        {
            level = MainPrefs.BABY_LEVEL_MAX;                                                           //установить максимальный уровень (рамка выхода за данный район не возможна)
        }
    }

    //сохранение памперсов и молока
    public void SaveMilkDiaper()
    {
        // Callers change milk and diaper in memory first; this writes both values and flushes them
        // together.
        PlayerPrefs.SetInt(MainPrefs.PREFS_MILK, milk);                    //сохранение в PlayerPrefs количества бутылочек молока
        PlayerPrefs.SetInt(MainPrefs.PREFS_DIAPER, diaper);                //сохранение в PlayerPrefs количества бутылочек памперсов
        PlayerPrefs.Save();                                                 //сохранение - завершение
    }

    //update информации об уровне
    public void UpdateLevelInfo()
    {
        for(int i = 0; i < levelText.Length; i++)                           //управление TextMesh
        {
            levelText[i].text = level.ToString();                           //изменение информации в TextMesh и преобразование в строковое значение
        }
    }

    //update информации о деньгах
    public void UpdateMoneyInfo()
    {
        for(int i = 0; i < moneyText.Length; i++)                           //управление TextMesh
        {
            moneyText[i].text = money.ToString();                           //изменение информации в TextMesh и преобразование в строковое значение
        }
    }
}
