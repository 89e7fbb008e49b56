using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UIPlugs.ScrollCircleMaker
{
	// A maker fed with a list of data: it clones the host's item prefab once per datum and keeps the items' views up to date.
	public abstract class BaseDirectMaker<T> : BaseMaker
	{
		private readonly ScrollCircle host = ScrollCircle.Instance;

		public List<BaseItem<T>> items = new List<BaseItem<T>>();

		public int LevelsCount
		{
			get { return items.Count; }
		}

		public Transform transform
		{
			get { return host.transform; }
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return host.StartCoroutine(routine);
		}

		public void UpdateViews(IList<T> datas)
		{
			while (items.Count < datas.Count)
			{
				GameObject go = Object.Instantiate(host.itemPrefab, host.content);
				go.SetActive(true);
				BaseItem<T> item = go.GetComponent<BaseItem<T>>();
				items.Add(item);
				host.sprits.Add(item);
				item.InitComponents();
				item.InitEvents();
			}
			for (int i = 0; i < items.Count; i++)
			{
				items[i].gameObject.SetActive(i < datas.Count);
				if (i < datas.Count)
				{
					items[i].UpdateView(datas[i], i);
				}
			}
		}

		// A click on the datum at this index brings its item to the centre.
		public void OnClick(int index)
		{
			ScrollView.scrollView.ToIndex(new RealIndex(index));
		}

		public override void OnUpdate()
		{
			items.ForEach(item => item.OnUpdate());
		}

		public override void OnDestroy()
		{
			items.Clear();
		}
	}
}
