/*
 * Message names are listed as an enum, and MsgParam carries one message: sender and receiver ids,
 * a delay, a command code, an object payload and two ints.
 */
using System;
using UnityEngine;
using VELVEREN.Entity;
namespace VELVEREN.Message
{
    //通过不要随便修改定义
    public enum MeesageNameDefine
    {
        /// <summary>
        /// Values are implicit ordinals: OpenBagContent is 0, CloseBagContent 1. Inserting a name
        /// shifts every later value by one.
        /// </summary>
        OpenBagContent,
        CloseBagContent,
        BagOpend,
        FinishDialog,
        ShowSceneMap,
        HideSceneMap,
        HideSceneMask,
        InitSceneMapData,
        PreSceneMapMove,
        SceneMapMove,
        SetPlayerPos,
        //背包中
        updateBag,
        squareItem,
        HideTopInfo,

        //道具
        TipsTool,
        useTool,
    }

    /// <summary>
    /// 消息发送参数
    /// 注意注意：该类的信息一旦发送出去，绝不要再动
    /// </summary>
    public class MsgParam : BClone
    {
        public int Sender;
        public int Receiver;
        public float Delay;
        public int commond;
        public System.Object param;

        public int arg1;
        public int arg2;
    }
}
