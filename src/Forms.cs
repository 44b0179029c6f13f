using UnityEngine;

/// <summary>
/// Owns the single parent object of all pop-up forms; at most one child form is shown at a time,
/// and hiding the parent hides whichever one is active.
/// </summary>
public class Forms : MonoBehaviour
{
    public GameObject form = null;                      //Основняе формы
    public GameObject[] forms = new GameObject[8];      //Все формы игры

    /*
     * 0 - рейтинга
     * 1 - hint (подсказка)
     * 2 - exit (выход из программы)
     * 3 - ask for invite (приглашение к друзьям)
     * 4 - notification (отп акции с разработчиками на приобритения ресурсов, нет возможности проиграть игру)
     * 5 - help (подсказка в игре)
     * 6 - info (подсказка в игре)
     * 7 - update info (ошибка сохранения данных, не обновительна версия программы)
    */

    public GameObject[] cameras = new GameObject[2];    //Камеры

    void Start ()
    {
        form = GameObject.Find(MainPrefs.GAMEOBJECT_FORM);  //поиск обьекта форм
        HideForms();                                        //скрывает все вормы
        ShowPreview(false);                                 //скрывает камеру шопинга и показывает основную камеру (false - если требуется отобразить - true)
    }

    //показывать все формы
    public void ShowForm(int formIndex)
    {
        // The parent must be active first, otherwise the chosen child stays invisible even after
        // SetActive(true).
        form.SetActive(true);   //показывает родительскую форму
        
        // Every form is switched off before the requested one is switched on, so calling ShowForm
        // twice leaves only the last index visible.
        for(int i = 0; i < forms.Length; i++) //скрывает все формы
        {
            forms[i].SetActive(false);
        }

        forms[formIndex].SetActive(true); //показывает форму по ее индексу в аргументе метода
    }

    //скрытие всех формы
    public void HideForms()
    {
        form.SetActive(false);          //скрывает форму
    }

    //скрывает камеру бейби (требуется для шопинга, меняет основную камеру на камеру шопинга)
    public void ShowPreview(bool activity)
    {
        // The two cameras are always set opposite to each other, so exactly one of them renders at
        // any time.
        cameras[MainPrefs.PREVIEW_CAMERA_MAIN].SetActive(!activity);    //скрывает основную камеру
        cameras[MainPrefs.PREVIEW_CAMERA_PREVIEW].SetActive(activity);  //показывает камеру шопинга
    }
}
