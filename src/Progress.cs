using UnityEngine;

/// <summary>
/// One care meter running from 0 to 100.9. It rises quickly while progressMultiply is true and
/// otherwise drains slowly, including for the time the game was closed. Its PlayerPrefs key is the
/// GameObject name, so every meter must have a unique name.
/// </summary>
public class Progress : MonoBehaviour
{
    /// <summary>
    /// 21 textures cover 0 to 100 in steps of 5. Index intProgress / 5 stays within 0 to 20 because
    /// progress is clamped to at most 100.9. For example, 100.9 gives 100 / 5 = 20.
    /// </summary>
    public Texture[] progressBar = new Texture[21];     //текстуры процента 0 до 100 через кадр каждые 5 процентов

    public float progress;                              //текущий процент
    
    private float minProgress = 0.0f;                   //минимально возможный процент
    /// <summary>
    /// The value 100.9 lets the bar reach and display 100 while rising. The cast to int rounds it
    /// down to 100, so it never overflows to index 21.
    /// </summary>
    private float maxProgress = 100.9f;                 //максимально возможный процент

    public float secSpan = 72f;                         //расчет в секундах
    public float secMul = 40f;                          //множитель времени
    
    public bool progressMultiply;                       //активность прогресса (true - умножение фактора прогресса, false - вычитание фактора прогресса )
    
    #region Объекты с позицией реднига, отображающие текст прогресса
    private TextMesh progressText;                      //текст прогресса (лицевая часть)
    /// <summary>
    /// The four contour objects are found by the name plus the text suffix plus the contour suffix
    /// plus an index from 0 to 3, so they must exist in the scene with these names.
    /// </summary>
    private TextMesh[] progressTextContour = new TextMesh[4];        // 4 стороннии кантура под текст прогресса (лицевая часть)
    #endregion

    private GameObject mainObj;                         //главный объект baby
    private TimeSpanAlgorithm span;                     //компонент подсчета временных величин
    private Main main;                                  //компонент с главными параметрами
    private GameObject expirianceObj;                   //объект с параметрами опыта
    private Expiriance expiriance;                      //компонент с параметрами опыта
    public float expirianceConst = 12f;                 //константа подсчета опыта

    void Start()
    {
        InitProgress();                                 //инициализация показателей прогресса
    }
    //инициализация текста прогресса
    private void InitProgressText()
    {
        progressText = GameObject.Find(name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT).GetComponent<TextMesh>();                   //инициализация текста прогресса (лицевая сторона)

        for (int i = 0; i < progressTextContour.Length; i++)                                                                    //кол-во контуров текста прогресса
        {
            // Each contour name ends with its index i, for example name + PROGRESS_TEXT + CONTOUR
            // + "2".
            progressTextContour[i] = GameObject.Find(name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT + MainPrefs.GAMEOBJECT_PROGRESS_TEXT_CONTOUR + i).GetComponent<TextMesh>();       //инициализация контуров
        }
    }

    //инициализация показателей прогресса
    private void InitProgress()
    {
        InitProgressText();                                                                                                     //инициализация текста прогресса
        mainObj = GameObject.Find(MainPrefs.GAMEOBJECT_MAIN);                                                                   //объект baby
        span = mainObj.GetComponent<TimeSpanAlgorithm>();                                                                       //компонент baby
        main = mainObj.GetComponent<Main>();                                                                                    //компонент baby
        
        expirianceObj = GameObject.Find(MainPrefs.GAMEOBJECT_EXPIRIANCE);                                                       //объект опыта
        expiriance = expirianceObj.GetComponent<Expiriance>();                                                                  //компонент опыта
        LoadProgress();                                                                                                         //загрузить данные о процентах из PlayerPrefs
    }

    //главная логика прогресса
    void Update()
    {
        // Clamping happens before the texture index is worked out, so the array index stays within
        // 0 to 20.
        ProgressAction();                               //действие прогресса
        CheckForMaxMinProgress(true);                   //проверка на минимально-возможное значение
        CheckForMaxMinProgress(false);                  //проверка на максимально-возможное значение
        
        int intProgress = (int)progress;                                                                        //понижающее округление текущего процента
        GetComponent<Renderer>().material.mainTexture = progressBar[intProgress / 5];                           //применения текстуры текущего процента (в зависимости от текущего процента)
        UpdateProgressInfo(intProgress);                                                                        //обновление информации о текущем проценте
    }

    //обновление информации о текущем проценте
    private void UpdateProgressInfo(int intProgress)
    {
        progressText.text = intProgress.ToString() + MainPrefs.PROGRESS_PERCENT;                                //обновление текста текущего процента (лицевая часть)

        for (int i = 0; i < progressTextContour.Length; i++)                                                    //проход по всем контурам текста текущего процента
        {
            progressTextContour[i].text = intProgress.ToString() + MainPrefs.PROGRESS_PERCENT;                 //обновление текста контура
        }
    }

    //вычисление опыта
    private float CalculateExpiriance()
    {
        // Experience grows more slowly at higher levels, and stops at BABY_LEVEL_MAX. For example,
        // with a maximum of 10, level 4 and a constant of 12, the gain is 6 / 12 = 0.5 per second.
        // The values are ints until the division by the float.
        return (MainPrefs.BABY_LEVEL_MAX - main.level) / expirianceConst;                   //вычисление подсчета опыта на основании константы и текущего уровня бейби
    }

    //выполнение инкримента или декримента в зависимости от типа диаграммы
    private void ProgressAction()
    {       
        if (progressMultiply)                                               //если требуется увеличить
        {
            // While rising, the meter gains secMul (40) percent per second, so it goes from empty
            // to full in about 2.5 seconds.
            progress += Time.deltaTime * secMul;                            //прибавление текущего значения кадра * множитель
            expiriance.progress += Time.deltaTime * CalculateExpiriance();  //прибавление опыта как по расчету так и по кадру
        }
        else                                                                //в противном случае
        {
            // While draining, the meter loses 1 / secSpan percent per second. With secSpan = 72,
            // 100 percent lasts 7200 seconds, which is 2 hours.
            progress -= Time.deltaTime / secSpan;                           //отнятие текущего значения кадра / коэфициент
        }
    }

    //проверка прогресса на выход за максимально или минимально допустимые значения
    private void CheckForMaxMinProgress(bool checkMin)
    {
        if(checkMin)                                                        //если метод вызван для проверки минимально-возможного значения
        {
            if (progress < minProgress)                                     //если текущий процент вышел за границу минимально возможного
            {
                progress = minProgress;                                     //текущему проценту присваивается минимально-возможное значение
            }
        }
        else                                                                //в противном случае
        {
            if (progress > maxProgress)                                     //если текущий процент вышел за границу максимально возможного
            {
                progress = maxProgress;                                     //текущему проценту присваивается максимально-возможное значение
                // Reaching the top always switches the meter back to draining.
                progressMultiply = false;                                   //значение прогресса начинает убывать
            }
        }
    }
    
    //загрузка показателей прогресса из PlayerPrefs
    private void LoadProgress()
    {
        // A missing key reads as 0, so on a first run the meter starts empty.
        progress = PlayerPrefs.GetFloat(name);                                          //получение значения из PlayerPrefs

        if (name.Equals(MainPrefs.GAMEOBJECT_PROGRESS + MainPrefs.PROGRESS_SLEEP))      //если имя компонента соответствует имени "сон" - по другому выполняется инкримент (кол-во сна все равно убывает, но в другом случае - постепенно возрастает)
        {
            if(PlayerPrefs.GetInt(MainPrefs.PREFS_SLEEP) == 1)                          //если полученное значение из PlayerPrefs = состояние "бейби спит"
            {
                // The offline time uses the same rate as the in-game drain. For example, 3600
                // seconds offline / 72 = 50 percent. The sleep meter rises instead of falling if
                // the saved sleep flag is 1. The result is not clamped here; Update clamps it on
                // the first frame.
                progress += (float)span.totalSeconds / secSpan;                         //увеличивается кол-во процентов
            }
            else                                                                        //в противном случае
            {
                progress -= (float)span.totalSeconds / secSpan;                         //уменьшается кол-во процентов
            }
        }
        else                                                                            //если имя компонента не соответствует имени "сон"
        {
            progress -= (float)span.totalSeconds / secSpan;                             //происходит декримент процентов
        }
    }

    //сохранение значения прогресса из в PlayerPrefs
    public void SaveProgress()
    {
        PlayerPrefs.SetFloat(name, progress);       //сохранение в PlayerPrefs
        PlayerPrefs.Save();                         //сохранения
    }

    //обработка события "выход из игры"
    void OnApplicationQuit()
    {
        SaveProgress();                         //запуск сохранения состояния бейби в тайминге
    }

    //обработка события "пауза игры"
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)                        //если статус паузы = true
        {
            SaveProgress();                     //запуск сохранения состояния бейби в тайминге
        }
    }
}
