using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace UIPlugs.ScrollCircleMaker
{
	// The circular scroller on a ScrollRect: it makes the maker named in the scene (a class marked [MakerHandle])
	// and runs it with the component's own Start, Update and OnDestroy.
	public class ScrollCircle : ScrollView
	{
		public static ScrollCircle Instance;

		public string maker;

		public GameObject itemPrefab;

		public BaseMaker Maker { get; private set; }

		private void Awake()
		{
			Instance = this;
			scrollView = this;
			scrollRect = GetComponent<ScrollRect>();
			if (content == null)
			{
				content = scrollRect.content;
			}
			Type type = GetType().Assembly.GetType(typeof(BaseMaker).Namespace + "." + maker);
			if (type != null && type.GetCustomAttribute<MakerHandleAttribute>() != null)
			{
				Maker = (BaseMaker)Activator.CreateInstance(type);
			}
		}

		private void Start()
		{
			Maker.OnStart(transform);
		}

		private void Update()
		{
			Maker.OnUpdate();
		}

		private void OnDestroy()
		{
			Maker.OnDestroy();
		}

		// Shows the list from the datum at this index, placed at the centre.
		public void Read(int index)
		{
			ToIndex(new RealIndex(index));
		}
	}
}
