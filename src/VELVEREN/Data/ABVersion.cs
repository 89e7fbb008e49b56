/*
 * Checks whether the local asset bundles are current and copies one bundle version into the
 * StreamingAssets tree. Every version number is read from a cfg or ab.ver file with
 * SecurityDataUtils.SafeReadJson and the _uuid key. LogicNeedUpdate fills kindOfVersion when it is
 * unset, derives the local version in calculate, and compares it with the one in default.cfg.
 * overWriteCfg copies default.cfg to the per-kind gen cfg. overWriteAB mirrors one version's
 * bundle folders into streamingPath and deletes that development kind's other version folders.
 */
using System;
using System.IO;

using UnityEngine;

using VELVEREN.Util.Log;
using VELVEREN.Util;
using AW.Res;
using VELVEREN.Util.Encrypository;
using Unity.IO.LowLevel.Unsafe;

namespace VELVEREN.Data
{
    public class ABVersion
    {
        private readonly string _uuid = "YOUR_AB_VERSION_KEY";
        private readonly int _numOfVerKinds = 2;

        public int kindOfVersion { get; set; } = -1; // 设备环境配置种类
        private int _myVer = -1;               // 自己的版本

        public LocalIOManager ioMgr { get; set; }

        // How a version check ends; DataCore compares with UpUpdating, so keep the order.
        public enum ReadVerState
        {
            NeedUpdate,
            UpUpdating,
            Latest
        }

        // Latest when the local bundles already hold the version the default cfg names.
        public ReadVerState LogicNeedUpdate()
        {
            // A kind of -1 means unset, which needOverwrite treats as an error, so it is filled
            // from CoreBase.Development before calculate runs.
            if (kindOfVersion == -1)
                fitMobileABConfig();
            calculate();
            int target;
            SecurityDataUtils.SafeReadJson(defaultCfgPath, _uuid, out target);
            // Only a strictly larger target means an update: 4 against _myVer 3 gives NeedUpdate,
            // and 3 against 3 gives Latest; this method does not return UpUpdating.
            return target > _myVer ? ReadVerState.NeedUpdate : ReadVerState.Latest;
        }

        // On a device the configuration kind is the build's development kind.
        public void fitMobileABConfig()
        {
            kindOfVersion = CoreBase.Development;
        }

        private string defaultCfgPath {get => Resource.RootURL(false) + "/localcache/ab_cfgs/default.cfg"; }

        private string verCfgPath
        {
            get
            {
                // For example, kindOfVersion 1 gives ab_cfgs/gen.1.cfg under the mobile URL.
                return Resource.GenMobileURL("ab_cfgs/gen." + kindOfVersion.ToString() + ".cfg");
            }
        }
        private string streamingPath { get => URLHelper.PathCombine(Application.streamingAssetsPath, "res", CoreBase.Channel, "native/" + CoreBase.Platform); }

        /// <summary>
        /// Returns false only when streamingPath's ab.ver for ver exists and holds exactly ver; a
        /// missing file, a different number, an unset kind or any exception all return true.
        /// </summary>
        private bool needOverwrite(int ver)
        {
            try
            {
                if (kindOfVersion == -1)
                    throw new Exception("You have to set kindOfVersion first!!");

                // 1. 是否有文件
                var filePath = abVerCfgPath(ver);

                if (!File.Exists(filePath))
                {
                    return true;
                }

                // 2. 文件同步
                return SecurityDataUtils.SafeReadJson<string, int>(filePath, _uuid) != ver;
            }
            catch (Exception e)
            {
                LogX.InGame.Error(e.Message, "portal");
                LogX.InGame.Error(e.StackTrace, "portal");

                // 按覆盖处理
                return true;
            }
        }

        // 资源版本文件
        private string abVerCfgPath(int ver) { return streamingPath + "/ab_" + kindOfVersion.ToString() + "_" + ver.ToString() + "/ab.ver"; }

        /// <summary>
        /// _myVer stays 0 when needOverwrite(0) is true. Only when streamingPath's
        /// ab_&lt;kind&gt;_0/ab.ver holds 0 is the version read from Resource.abDirPath(0)/ab.ver
        /// (e.g. 5), and it stays 0 if that file is absent.
        /// </summary>
        private void calculate()
        {
            _myVer = 0;

            // 木有ab.ver
            if (needOverwrite(_myVer))
                return;

            string filePath = Resource.abDirPath(_myVer) + "/ab.ver";
            if (File.Exists(filePath))
            {
                _myVer = SecurityDataUtils.SafeReadJson<string, int>(filePath, _uuid);
            }
        }

        /// <summary>
        /// The Conditional attribute drops every call to this method from builds without
        /// UNITY_EDITOR, so the checkout runs only in the editor.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        private void gitCeckout()
        {
            LogX.InGame.Log("gitCheckout !!! =^.^=", "abversion", "res");
            ShellHelper.CheckOut(streamingPath);
            LogX.InGame.Log("gitCheckout !!! Finished =^.^=", "abversion", "res");
        }

        /// <summary>
        /// Throws when kindOfVersion is unset. The copy overwrites its target, and when verCfgPath
        /// equals defaultCfgPath it writes default.cfg.gen so the file is not copied onto itself.
        /// </summary>
        public void overWriteCfg()
        {
            // 更新default配置
            if (kindOfVersion == -1)
                throw new Exception("You have to set kindOfVersion first !!! ^.^");

            // 如果没有相关目录，首先checkout
            gitCeckout();

            // 生成gen.cfg
            File.Copy(defaultCfgPath, verCfgPath == defaultCfgPath ? defaultCfgPath + ".gen" : verCfgPath, true);
        }
        /// <summary>
        /// Uses CoreBase.Development rather than kindOfVersion: Development 1 with ver 7 checks
        /// &lt;abDirPath&gt;/ab_1_7.
        /// </summary>
        private bool existABVersionDir(string abDirPath, int ver) { return Directory.Exists(abDirPath + "/ab_"+CoreBase.Development.ToString()+"_" + ver.ToString()); }
        private string abVerPath(string abDirPath, int ver) { return abDirPath + "/ab_" + CoreBase.Development.ToString()+"_" + ver.ToString() + "/ab.ver"; }

        /// <summary>
        /// Returns without copying whenever the stream directory already has the chosen
        /// ab_&lt;Development&gt;_&lt;val&gt; folder. With Development 0 the version comes from
        /// default.cfg, and that version's old ab.ver and folder in streamingPath are removed
        /// first. Otherwise gen.&lt;kind&gt;.cfg is used, or default.cfg when that file is missing.
        /// </summary>
        public void overWriteAB()
        {
            var val = 0;
            var path = string.Empty;

            var abDirPath = StaticAndEditor.AB_STREAM_DIR_Path;

            if (CoreBase.Development == 0)
            {
                path = defaultCfgPath;

                SecurityDataUtils.SafeReadJson(path, _uuid, out val);

                if (existABVersionDir(abDirPath, val))
                    return;

                if (File.Exists(abVerCfgPath(val)))
                    File.Delete(abVerCfgPath(val));
                if (Directory.Exists(streamingPath + "/ab_"+CoreBase.Development.ToString()+"_" + val.ToString()))
                    Directory.Delete(streamingPath + "/ab_"+CoreBase.Development.ToString()+"_" + val.ToString(), true);
                Debug.Log("del --> ab path = " + streamingPath);
                Debug.Log("del --> ab_"+CoreBase.Development.ToString()+"_" + val.ToString());
                gitCeckout();
            }
            else
            {
                path = Resource.RootURL(false)+"/localcache/ab_cfgs/gen."+kindOfVersion.ToString()+".cfg";

                if (!File.Exists(path))
                {
                    path = Resource.RootURL(false) + "/localcache/ab_cfgs/default.cfg";
                }

                SecurityDataUtils.SafeReadJson(path, _uuid, out val);

                LogX.InGame.Log("进入 overWrite/ val = "+val, "", "abVersion");

                if (existABVersionDir(abDirPath, val))
                    return;
            }

            SecurityDataUtils.SafeReadJson(path, _uuid, out val);
            LogX.InGame.Log("default path = " + path+ " / value = "+val, "", "abVersion");


            if (existABVersionDir(abDirPath, val))
            {
                return;
            }

            // set
            {
                // StreamingAssets
                {
                    if (!Directory.Exists(streamingPath))
                    {
                        gitCeckout();
                    }
                }

                // delete old
                {
                    // With Development 1 and val 7, ab_1_3 and ab_1_12 are deleted and ab_1_7 is
                    // kept.
                    var dirs = Directory.GetDirectories(streamingPath, "ab_"+CoreBase.Development.ToString()+"_*");

                    foreach (var dir in dirs)
                    {
                        // Convert.ToInt32 throws FormatException when the text after the last
                        // underscore is not a number.
                        var version = Convert.ToInt32(dir.Substring(dir.LastIndexOf('_') + 1));
                        if (version != val)
                        {
                            Directory.Delete(dir, true);
                            LogX.InGame.Log("del dir = " + dir);
                        }
                    }
                }

                // copy new
                {

                    LogX.InGame.Log("new path = " + path);
                    // 拷贝ab_version
                    var verPath = streamingPath + "/ab_"+CoreBase.Development.ToString()+"_" + val.ToString() + "/ab.ver";
                    // File.Copy does not create folders, so the version folder is made first.
                    Directory.CreateDirectory(Path.GetDirectoryName(verPath));
                    // The chosen cfg becomes this version's ab.ver, which needOverwrite reads back
                    // when kindOfVersion equals Development.
                    File.Copy(path, verPath, true);

                    // Each subdirectory of the version's folder is recreated under streamingPath by
                    // its last path segment, and only its top-level files are copied, over the
                    // ones an earlier version left.
                    foreach (var dir in DirectoryUtils.SafeGetDirectory(Resource.abDirPath(val)))
                    {
                        LogX.InGame.Log("new copy abpath = " + dir, "file");
                        var did = dir.LastIndexOf('/') + 1;
                        LogX.InGame.Log("did = " + did, "file");
                        // CreateDirectory does not fail on an existing folder, so a rerun reuses
                        // it, and File.Copy with true overwrites the files.
                        var l = Directory.CreateDirectory(streamingPath + "/" + dir.Substring(did));
                        foreach (var f in Directory.GetFiles(dir))
                        {
                            var p = l.FullName + "/" + f.Substring(f.LastIndexOf("/") + 1);
                            LogX.InGame.Log("dest = " + p, "file");
                            File.Copy(f, p, true);
                        }
                    }
                }
            }
        }
    }
}
