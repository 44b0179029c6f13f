using UnityEngine;
using System;

/// <summary>
/// Stores the time of the last pause or quit as six int keys. On the next launch it works out the
/// seconds spent offline into totalSeconds, which the Progress meters read.
/// </summary>
public class TimeSpanAlgorithm : MonoBehaviour
{
    #region Константы, имена для доступа к PlayerPrefs
    //Имена полей данных в PlayerPrefs
    public static readonly string TIME_PARSE_SEC = "Time_Parse_Sec";                    //имя поля секунд
    public static readonly string TIME_PARSE_MIN = "Time_Parse_Min";                    //имя поля минут
    public static readonly string TIME_PARSE_HOUR = "Time_Parse_Hour";                  //имя поля часа
    public static readonly string TIME_PARSE_DAY = "Time_Parse_Day";                    //имя поля дня
    public static readonly string TIME_PARSE_MONTH = "Time_Parse_Month";                //имя поля месяца
    public static readonly string TIME_PARSE_YEAR = "Time_Parse_Year";                  //имя поля года

    //Имена полей данных в PlayerPrefs
    public static readonly string FIRST_START = "Game_First_Start";                     //имя поля первого старта игры
    public static readonly string LOADING_INFO_PREF = "LoadedWhite";                    //имя поля состояния информации, отображающей всплывающее окно об вышедщем обновлении
    #endregion

    private GameObject mainBaby;                                                        //объект бейби
    private TimeSpan mTimeSpan;                                                         //переменная темповых временных данных
    public double totalSeconds;                                                         //храние всех секунд

    //загружаем все временные данные с последнего выхода игры
    void Awake()
    {
        // This runs in Awake so that totalSeconds is ready before the Start methods of the
        // Progress meters read it.
        LoadSavedTime();                                                                //получить время последнего выхода из игры
    }
    //сверяем все временные данные с последнего выхода игры
    private void LoadSavedTime()
    {
        // On a first run totalSeconds stays 0, so no offline drain is applied.
        if(!CheckForFirstStart())                                                       //проверка на первый вход в игру (если не первый)
        {
            int sec = PlayerPrefs.GetInt(TIME_PARSE_SEC);                               //получить данные о секундах последнего захода в игру при помощи ключа TIME_PARSE_SEC
            int min = PlayerPrefs.GetInt(TIME_PARSE_MIN);                               //получить данные о минутах последнего захода в игру при помощи ключа TIME_PARSE_MIN
            int hour = PlayerPrefs.GetInt(TIME_PARSE_HOUR);                             //получить данные о часах последнего захода в игру при помощи ключа TIME_PARSE_HOUR
            int day = PlayerPrefs.GetInt(TIME_PARSE_DAY);                               //получить данные о днях последнего захода в игру при помощи ключа TIME_PARSE_DAY
            int month = PlayerPrefs.GetInt(TIME_PARSE_MONTH);                           //получить данные о месяциах последнего захода в игру при помощи ключа TIME_PARSE_MONTH
            int year = PlayerPrefs.GetInt(TIME_PARSE_YEAR);                             //получить данные о годях последнего захода в игру при помощи ключа TIME_PARSE_YEAR

            // Local time is used. For example, a save at 10:00 and a relaunch at 12:30 gives 9000
            // seconds.
            SpanTheTime(new DateTime(year, month, day, hour, min, sec), DateTime.Now);  //инициализация получения разницы между прошлым входом в игру и текущим
        }
    }

    //проверка на первый вход в игру
    private bool CheckForFirstStart()
    {
        // This flag uses its own key, FIRST_START, which is separate from the first-start key in
        // Main.
        if (PlayerPrefs.GetInt(FIRST_START) == 0)                                       //если PlayerPrefs не содержит информации о первом запуске
        {
            PlayerPrefs.SetInt(FIRST_START, 1);                                         //установить в PlayerPrefs метку первого захода в игру
            // The time is kept with the flag, so a reload before any pause or quit finds a date.
            SaveTimeData();
            return true;                                                                //завершить метод
        }
        return false;                                                                   //завершить метод
    }

    //вычисление разницы между прошлым входом в игру и текущим
    private void SpanTheTime(DateTime oldDate, DateTime newDate)
    {
        mTimeSpan = newDate - oldDate;                                                  //вычислить разницу между прошлым входом в игру и текущим
        totalSeconds = mTimeSpan.TotalSeconds;                                          //получить все полученные секунды от разницы
    }

    //сохранение текущих временных данных (при паузе или выходе из игры)
    public void SaveTimeData()
    {
        // DateTime.Now is read once, so all six parts come from the same moment.
        DateTime now = DateTime.Now;
        SaveThisTime(now.Second,
                        now.Minute,
                        now.Hour,
                        now.Day,
                        now.Month,
                        now.Year);
    }

    //обработка события "выход из игры"
    void OnApplicationQuit()
    {
        SaveTimeData();                                                                 //сохранить данные с последнего выхода из игры
        // The update-popup flag is cleared on every quit or pause.
        PlayerPrefs.SetInt(LOADING_INFO_PREF, 0);                                       //выставление состояния информации, отображающей всплывающее окно об вышедщем обновлении
        PlayerPrefs.Save();                                                             //сохранение всех данных в PlayerPrefs
    }

    //обработка события "пауза игры"
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)                                            //если статус паузы - true
        {
            SaveTimeData();                                         //сохранить данные с последнего выхода из игры
            PlayerPrefs.SetInt(LOADING_INFO_PREF, 0);               //выставление состояния информации, отображающей всплывающее окно об вышедщем обновлении
            PlayerPrefs.Save();                                     //сохранение всех данных в PlayerPrefs
        }
    }

    //Сохранение временных данных в PlayerPrefs
    private void SaveThisTime(int sec, int min, int hour , int day, int month, int year)
    {
        PlayerPrefs.SetInt(TIME_PARSE_SEC, sec);                    //сохранение данных о секундах
        PlayerPrefs.SetInt(TIME_PARSE_MIN, min);                    //сохранение данных о минутах
        PlayerPrefs.SetInt(TIME_PARSE_HOUR, hour);                  //сохранение данных о часах
        PlayerPrefs.SetInt(TIME_PARSE_DAY, day);                    //сохранение данных о днях
        PlayerPrefs.SetInt(TIME_PARSE_MONTH, month);                //сохранение данных о месяцах
        PlayerPrefs.SetInt(TIME_PARSE_YEAR, year);                  //сохранение данных о годах
        PlayerPrefs.Save();                                         //сохранение всех данных в PlayerPrefs
    }
}
