/*
 * Holds shared service references as static fields and runs the one-time startup. Initialize works
 * only while phase is none: it sets up event auto-open, player data, the screen layout and the
 * board status table in that order, then sets phase_finish so later calls return at once.
 * defaultRun only forwards to Initialize.
 */
using AW.Conf;
using VELVEREN.Data;
using VELVEREN.Entity;
using VELVEREN.FSM;
using VELVEREN.Loader;
using AW.Model;
using AW.Style;
using VELVEREN.Util;
using VELVEREN.Util.Encrypository;
using quarolio;
using UnityEngine;

namespace AWCore
{
    public static class Core
    {
        public static DeviceFSM DevFSM;
        public static GamePlayFSM GameFSM;
        public static DataCore DCore;
        public static MonoAsyncTask MonoTask;
        public static AsyncTask ThreadTask;
        public static MediatorManager MediatorMgr;
        public static ResLoaderMgr ResLoader;
        public static VELVEREN.Sound.SoundManager Sound;
        public static Init_Phase phase = Init_Phase.none;
        public static DetectHardware hardware;

        public enum Init_Phase
        {
            none,
            phase_default,
            phase_finish
        };

        public static void defaultRun()
        {
            Core.Initialize();
        }

        public static void Initialize()
        {
            // 避免重复初始化
            if (phase != Init_Phase.none)
                return;

            Work_EventAutoOpen.Instance.InitEvent();
            Data.PlayerData.Instance.InitPlayerData();

            // 屏幕尺寸合并到PlayerData
            LayoutUtils.InitScreen();

            // 棋盘状态
            GameStatusUtils.InitTable();

            // Set only after every step returns, so if one throws, phase stays none and the next
            // call reruns the whole sequence.
            phase = Init_Phase.phase_finish;
        }
    }
}
