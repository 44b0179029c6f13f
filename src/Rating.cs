using UnityEngine;

/// <summary>
/// Asks for a rating by counting launches in PREFS_RATE and showing the rating form when the count
/// reaches showRateOnEnterNumber.
/// </summary>
public class Rating : MonoBehaviour
{
    Forms forms;
    
    public readonly int showRateOnEnterNumber = 1;          //кол-во запусков программы для показа оценивания игры

    void Start ()
    {
        InitScene();                                                //инициализация сцены
    }
    
    //проверка даных о кол-ве запусков для рейтинга
   void CheckForRate()
    {
        // A stored value of showRateOnEnterNumber + 1 (2) stops prompting for good. The counter in
        // this file never reaches 2 on its own.
        if (PlayerPrefs.GetInt(MainPrefs.PREFS_RATE) != showRateOnEnterNumber + 1)          //если это заранее не было установлено
        {
            // With a threshold of 1, the form opens on every second launch: 0 is counted up to 1,
            // then 1 shows the form and resets to 0.
            if(PlayerPrefs.GetInt(MainPrefs.PREFS_RATE) < showRateOnEnterNumber)            //если кол-во запусков меньше заранее определенного
            {
                PlayerPrefs.SetInt(MainPrefs.PREFS_RATE, PlayerPrefs.GetInt(MainPrefs.PREFS_RATE) + 1);     //увеличение в значении запуска программы
            }
            else                                                                            //в противном случае
            {
                PlayerPrefs.SetInt(MainPrefs.PREFS_RATE, 0);                                //сброс счетчика запуска программ
                CallRateForm();                                                             //вызов формы рейтинга
            }
        }
        
    }

    //вызов формы оценивания игры
    void CallRateForm()
    {
        forms.ShowForm(MainPrefs.FORM_RATING);                      //форма рейтинга игры
    }


    //инициализация сцены
    public void InitScene()
    {
        // forms must be set before CheckForRate, because the check can call ShowForm straight
        // away.
        forms = GetComponent<Forms>();
        CheckForRate();                                             //Проверка счетчика запуска программы
    }
}
