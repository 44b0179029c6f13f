using UnityEngine;

/// <summary>
/// Saves every meter, the experience and the baby state together on quit or pause.
/// </summary>
public class ProgressSave : MonoBehaviour
{
    public Progress[] progress = new Progress[4];      //сохранение диаграмм
    public Expiriance expiriance;                       //сохранение диаграммы опыта
    public MainBaby mainBabay;                          //сохранение необходимых параметров ребенка

    //сохранение всех изменения если это не было сделано
    void SaveProgress()
    {
        for(int i = 0; i < progress.Length; i++)
        {
            progress[i].SaveProgress();                 //сохранение диаграмм в PlayerPrefs с вызовом всех необходимых для этого методов
        }

        expiriance.SaveProgress();                      //сохранение диаграммы опыта в PlayerPrefs с вызовом всех необходимых для этого методов
        mainBabay.SaveProgress();                       //сохранение необходимых параметров ребенка с вызовом всех необходимых для этого методов
    }

    //выход из программы
    void OnApplicationQuit()
    {
        SaveProgress();                                 //сохранение всех выполненных действий
    }

    //пауза программы
    void OnApplicationPause(bool pauseStatus)
    {
        // Only the move into pause saves data, since on mobile the process may be killed
        // afterwards without a quit event.
        if (pauseStatus)                                //если значение паузы (true)
        {
            SaveProgress();                             //сохранение всех выполненных действий
        }
    }
}
