// The kinds of event the game logs through DataManager.Log.
public enum LogType
{
    vedio_get,
    modify_bullect_res,
    modify_gun_advert_bullet_num,
    show_backpack_add,
    show_backpack_full
}
