/*
 * A MonoBehaviour base carries an entity type tag and an integer id, and a generic dictionary
 * registry accepts each key once. MediatorPlug builds a mediator from the static preDefined table.
 * Awake looks up mediatorEnum there, creates that type as a Mediator bound to this GameObject, and
 * registers it with AppFacade. OnDestroy removes it by Name. The table must be filled before Awake
 * runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AW.MonoTask;

namespace VELVEREN.Entity
{
	public class Entity : MonoBehaviour
	{
		/// <summary>
		/// Subclasses set this in their constructor; MediatorPlug sets Entity_MediatorPlug.
		/// </summary>
		protected EntityType mEntityType;
		protected int UniqueId;


		public EntityType getEntityType { get { return this.mEntityType; } }
		public int UniqueID { get { return this.UniqueId; } set { this.UniqueId = value; } }
	}

	public class BasicObjcetManager<TK,TV> 
	{
		protected Dictionary<TK, TV> collection = new Dictionary<TK, TV>();

		/// <summary>
		/// An existing key keeps its value and the call returns false; only a new key is added.
		/// </summary>
		public bool signIn(TK key, TV value)
		{
			if (collection.ContainsKey(key))
			{
				return false;
			}
			collection.Add(key, value);
			return true;
		}

		/// <summary>
		/// Returns false when the key is absent, so removing twice reports false the second time.
		/// </summary>
		public bool signOut(TK key)
		{
			if (!collection.ContainsKey(key))
			{
				return false;
			}
			collection.Remove(key);
			return true;
		}
	}

	//------------------------------------------------------------
	public class MediatorPlug : Entity , IMediatorPlug
	{
		public MediatorPlug()
		{
			mEntityType = EntityType.Entity_MediatorPlug;
		}
		#region  AOP::PreDefine  
		/// <summary>
		/// 这里采用AOP的方式，而且静态只能有一份，所以该静态变量会在所有的mediatorplug初始化
		/// 目的是这里注册，才能在AW.Mvc.Entity中执行回调
		/// 优点：
		/// 1.可以根据需求在任意时刻进行一个接口的替换
		/// 例如：
		/// 1）设置预览值：IMediatorPlug m = ,ResloaderMgr.LoadAsync(prelist)，或者asest在编辑器下预览，然后发射出去
		/// 2）主线调度：尽量多的使用setActive(true)或setActive(false),不去实现特定的继承接口，采用“约定优于实现”的思想
		#endregion
		#region AOP::PreDefine[Since 2018-03-19]
		public static Dictionary<MediatorEnum, Type> preDefined = new Dictionary<MediatorEnum, Type>();//优先级最高，初始化预调控
		#endregion

		public MediatorEnum mediatorEnum;
		private void Awake()
		{
			// Without an entry for this enum, no mediator is created or registered.
			if (preDefined.ContainsKey(mediatorEnum))
			{
				Debug.Log("[MEDIATOR] predefine mediator class: " + mediatorEnum);
				Mediator proxy = Activator.CreateInstance(preDefined[mediatorEnum], null) as Mediator;
				// The mediator's view is the same GameObject that GetView returns.
				proxy.viewComponent = this.gameObject;
				AppFacade.Instance.registerMediator(proxy);
			}
		}
        private void OnDestroy()
        {
            // Name indexes preDefined, so the enum's entry must still be there when the object is
            // destroyed.
            AppFacade.Instance.removeMediator(Name);
        }
        public UnityEngine.GameObject GetView()
        {
            return this.gameObject;
        }

#region override
        public virtual Type MediatorType
        {
            // Indexing the dictionary throws KeyNotFoundException when mediatorEnum has no entry.
            get { return preDefined[mediatorEnum]; }
        }

        public virtual string Name
        {
            get { return this.MediatorType.FullName; }
        }
#endregion


	}

}
