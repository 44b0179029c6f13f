using UnityEngine;

/// <summary>
/// A diaper is dragged by touch inside a box of ±0.105 by ±0.12. It is swapped when it is released
/// while overlapping the target trigger.
/// </summary>
public class Diaper : MonoBehaviour
{
    private float maxX = 0.105f;                                //Максимальная величина координат подгузниука по оси X
    private float maxY = 0.12f;                                 //Максимальная величина координат подгузниука по оси Y

    private float movementSpeed = 0.5f;                         //Скорость перемещение подгузника

    GameObject mainBaby;                                        //Ссылка на объект BabyGirl
    MainBaby main;                                              //Ссылка на компонент BabyGirl 
    private Vector3 defaultTransform;                           //Дефолтная позици подгузника (задается при инициализации подгузника)
    private Vector3 diaperNewPos = new Vector3();               //Новая позиция подгузника по 3м осям

    private bool diaperSeted;                                   //Подгузник установлен на позицию переодевания 

    public GameObject diaperMagicEffect;                        //Ссылка на магический эффект переодения подгузника

    void Start ()
    {
        defaultTransform = transform.localPosition;             //Установка дефолтных координат подгузника

        mainBaby = GameObject.Find(MainPrefs.GAMEOBJECT_BABY);  //инициализация бейби
        main = mainBaby.GetComponent<MainBaby>();               //инициализация главного компонента

        diaperNewPos.z = transform.localPosition.z;             //Задание новой позици Z подгузника согласно дефолтной
    }
	
	void Update ()
    {
        //Управление подгузником через прикосновение к экрану
        if (Input.GetButton(MainPrefs.BUTTON_TOUCH_SCREEN_CLICK))                   //Проверка прикосновения к экрану
        {
            // The drag reads touch 0 whenever the button is held.
            Vector2 touchMove = Input.GetTouch(0).deltaPosition;                    //инфа о перемещении позиции при прикосновении

            // X is inverted so that the diaper follows the finger as seen by this camera. Movement
            // scales with the frame time, so drag speed does not depend on frame rate.
            transform.Translate((-touchMove.x) * Time.deltaTime * movementSpeed,
                                touchMove.y * Time.deltaTime * movementSpeed,
                                0);                                                 //перемещение подгузника в ту или иную позицию (в зависимости от перемещения касания и времени)  

            
        }
        
        //Если памперс выставлен на позицию переодевания и кнопка мыши или прикосновения отпущена - переодеть подгузник
        if (Input.GetButtonUp(MainPrefs.BUTTON_TOUCH_SCREEN_CLICK) && diaperSeted)  //Проверка на выставление подгузника для переодевания
        {
            DiaperChanged();                                                        //переодеть ребенка
            diaperSeted = false;                                                    //отключение режима переодения подгузника
            // The diaper count is lowered without a lower bound and is not saved here.
            main.mainStats.diaper--;                                                //удаление памерса после переодения
            main.mainStats.UpdateDiaperCount();                                     //обновить информацию уменьшенного количества подгузиков
        }
        // The clamp runs every frame after any move, and it also pins Z back to its starting
        // value.
        CheckForMaxPosition();

    }

    //Проверка на достижение максимальных координат подгузника
    private void CheckForMaxPosition()
    {
        float getLocalX = transform.localPosition.x;                            //Инициализация по оси X (для получения координат)
        float getLocalY = transform.localPosition.y;                            //Инициализация по оси Y (для получения координат)
        
        if(getLocalX > maxX)                                                    //проверка на достижения подгузником максимальной величины X
        {
            getLocalX = maxX;                                                   //задание максимальной величины по оси X
        }

        if(getLocalX < -maxX)                                                   //проверка на достижения подгузником минимальной величины X
        {
            getLocalX = -maxX;                                                  //задание минимальной величины по оси X
        }

        if(getLocalY < -maxY)                                                   //проверка на достижения подгузником минимальной величины Y
        {
            getLocalY = -maxY;                                                  //задание минимальной величины по оси Y
        }

        if(getLocalY > maxY)                                                    //проверка на достижения подгузником максимальной величины Y
        {
            getLocalY = maxY;                                                   //задание максимальной величины по оси Y
        }

        transform.localPosition = new Vector3(getLocalX, getLocalY, defaultTransform.z);    //задание подгузнику новой позиции

    }

    //Проверка на столкновения подгузника с перегородкой
    void OnTriggerEnter(Collider other)
    {
        if(other.name.Equals(MainPrefs.GAMEOBJECT_DIAPER_MAIN))                 //Проверка имени объекта, с которым произошло столкновение
        {
            // diaperSeted follows the overlap, so releasing the diaper outside the target does
            // nothing.
            diaperSeted = true;                                                 //подтверждение режима переодения подгузника
        }
    }

    //Проверка на выход подгузника из зоны перегородки
    void OnTriggerExit(Collider other)
    {
        if(other.name.Equals(MainPrefs.GAMEOBJECT_DIAPER_MAIN))                 //Проверка имени объекта, с которым был разорван контакт
        {
            diaperSeted = false;                                                //отключение режима переодения подгузника
        }
    }
    //Переодениие памперса на новый
    void DiaperChanged()
    {
        // Switching the effect off and then on again restarts its particles, even if they are
        // still playing.
        diaperMagicEffect.SetActive(false);                                     //Сброс партикля
        diaperMagicEffect.SetActive(true);                                      //Включение партикля

        // The clip name is the constant with "2" appended to it.
        main.myAnimation.Play(MainPrefs.ANIMATION_CHANGE_DIAPERS+2);        //Проигрывание анимации переодения подгузника
        transform.localPosition = defaultTransform;                             //возвращение подгузника на дефолтную позицию
        
        //Установка позиции камеры на прежнюю дефолтную позицию
        main.SwitchCamera(main.mainCamera);
    }
    
}
