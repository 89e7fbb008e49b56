using System;
using System.Collections.Generic;
using AW.UI;
using UnityEngine;

namespace VELVEREN.Data
{
    // Token: 0x020004C7 RID: 1223
    public partial class DataCore
    {
        private List<Type> IIModelNetwork;

        private Dictionary<Type, IModelNetwork> modelNet;

        private ABVersion _abVer;

        // Token: 0x170003C6 RID: 966
        public LocalIOManager ioMgr { get; }

        // Token: 0x170003C7 RID: 967
        public bool DataReady { get; private set; }

        // Token: 0x170003C8 RID: 968
        // (get) Token: 0x06002A09 RID: 10761 RVA: 0x000C1188 File Offset: 0x000BF388
        public ABVersion abVer => _abVer;

        // Token: 0x06002A0A RID: 10762 RVA: 0x000C1190 File Offset: 0x000BF390
        public void CreateABVersion()
        {
            // ABVersion gets its IO manager after construction, so any use of abVer must follow
            // this call.
            _abVer = new ABVersion();
            _abVer.ioMgr = ioMgr;
        }

        // Token: 0x06002A0B RID: 10763 RVA: 0x000C11A8 File Offset: 0x000BF3A8
        private void Initialize(List<Type> found)
        {
            // Each found type is built through its parameterless constructor, and a repeated type
            // replaces the earlier instance. Every later step needs SettingProxy to be among the
            // found types, or the lookup below throws.
            IIModelNetwork = found;
            modelNet = new Dictionary<Type, IModelNetwork>();
            foreach (Type type in IIModelNetwork)
            {
                IModelNetwork modelNetwork = (IModelNetwork)Activator.CreateInstance(type);
                modelNetwork.Initialize(ioMgr);
                modelNet[type] = modelNetwork;
            }
            SettingProxy settingProxy = getNetworkProxy<SettingProxy>();
            // Left-hand control is forced off and saved on every start, whatever was stored
            // before.
            settingProxy.setEnalbe(EnableType.control_left_hand, false);
            settingProxy.save();
            InputCore.Instance.setConfig(CustomButtonCore.Instance.getZoomType(), PlayerProxy.Instance.getLocalData().setting.crosshairChangeType);
            GL.invertY = settingProxy.IsAxisVisible();
            GL.sRGBWrite = settingProxy.IsColorSpace();
            LanguageDefaultSetting.Instance.init(ioMgr);
            LanguageProxy.Instance.initLoadSysInfo();
            LanguageProxy.Instance.initLoadLaunguagePack();
            // DataReady turns true only after every step above; an exception before this leaves it
            // false.
            DataReady = true;
        }

        // Token: 0x06002A0C RID: 10764 RVA: 0x000C1308 File Offset: 0x000BF508
        public void ReadLocalFile()
        {
            if (_abVer == null)
            {
                CreateABVersion();
            }
            // The version sources are tried in order: AB version, hotfix format 1, then format 2.
            // A newer hotfix is applied, and the files read again; data loading starts when all
            // three report UpUpdating or a later state. The comparison depends on the declaration
            // order of ReadVerState.
            if (abVer.LogicNeedUpdate() >= ABVersion.ReadVerState.UpUpdating)
            {
                HotfixVersion hotfixVersion = new HotfixVersion();
                if (hotfixVersion.LogicNeedUpdate() < ABVersion.ReadVerState.UpUpdating)
                {
                    HotfixManager.Instance.hotfixVersionFormat = "HotfixVersion.Format1";
                    HotfixManager.Instance.hotfixVersionIO = hotfixVersion;
                    HotfixManager.Instance.applyHotfix(this);
                }
                else
                {
                    N2Version n2Version = new N2Version();
                    if (n2Version.LogicNeedUpdate() < ABVersion.ReadVerState.UpUpdating)
                    {
                        HotfixManager.Instance.hotfixVersionFormat = "HotfixVersion.Format2";
                        HotfixManager.Instance.hotfixVersionIO = n2Version;
                        HotfixManager.Instance.applyHotfix(this);
                    }
                    else
                    {
                        // The mobile AB config is fitted before the coroutine starts so the load
                        // uses it.
                        _abVer.fitMobileABConfig();
                        AGameRoot.Instance.StartCoroutine(LoadDataResource(AGameRoot.Instance));
                    }
                }
            }
        }

        // Token: 0x06002A0D RID: 10765 RVA: 0x000C133C File Offset: 0x000BF53C
        public T getConfigProxy<T>(DataSource ds) where T : ConfigBase
        {
            DataSource dataSource = ds;
            T result;
            // Any DataSource other than FromNetwork (asset bundles) or FromLocal yields default(T), which is null for
            // a class.
            if (dataSource != DataSource.FromNetwork)
            {
                if (dataSource != DataSource.FromLocal)
                {
                    result = default(T);
                }
                else
                {
                    result = (T)((object)ioMgr.getLocalConfig<T>());
                }
            }
            else
            {
                result = (T)((object)ioMgr.getABConfig<T>());
            }
            return result;
        }

        // Token: 0x06002A0E RID: 10766 RVA: 0x000C1398 File Offset: 0x000BF598
        public T getNetworkProxy<T>() where T : IModelNetwork
        {
            // Throws KeyNotFoundException if T was not among the types passed to Initialize.
            return (T)((object)modelNet[typeof(T)]);
        }

        // Token: 0x170003C9 RID: 969
        // (get) Token: 0x06002A0F RID: 10767 RVA: 0x000C13C0 File Offset: 0x000BF5C0
        public static DataCore Instance => Singleton<DataCore>.Instance;
    }
}
