/*
 * Drives a horizontal level picker on a scroll view. OnStart registers this maker as the shared
 * instance, tells the scroll view to find its center through GetCenterTransform, and refreshes the
 * list to the player's current level. Each scroll change runs UpdatePosition. Once the list has
 * stayed still for three seconds, UpdatePosition takes the sprite nearest centerVector and asks
 * its LevelItem to enter that level, which goes through DealyJumpToScene.
 */
using System;
using VELVEREN.Data;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;

namespace UIPlugs.ScrollCircleMaker
{
    [MakerHandleAttribute]
    public class LevelsMaker : BaseDirectMaker<int>
    {
        /// <summary>
        /// Set in OnStart, and LevelItem reads levelItems, items and isAnim through it, so only the
        /// most recently started maker can be reached.
        /// </summary>
        public static LevelsMaker instance = null;
        public int selectIndex;
        public Vector3 centerVector;

        public Transform centerTransfrom;
        public ScrollRect scrollRect;

        public List<LevelItem> levelItems = new List<LevelItem>();

        /// <summary>
        /// The value -1 means no level has been read yet; the first Refresh fills it in and later
        /// calls reuse it.
        /// </summary>
        private int alreadyLevel = -1;

        private PlayerProxy playerProxy;

        public bool isAnim = false;
        public float lastSet = 0;
        
        /// <summary>
        /// Seconds of stillness left before UpdatePosition enters the centered level; it goes back
        /// to 3 on any movement and after it fires.
        /// </summary>
        private float noMoveCountTime = 3;
        /// <summary>
        /// When set, scrolling is frozen while audio cue 20001 is playing.
        /// </summary>
        public bool checkFlag = false;

        private Coroutine dealyJump = null;
        private float dealyTime = 0;
        public override void OnStart(Transform transform)
        {
            instance = this;
            scrollRect = transform.GetComponent<ScrollRect>();
			
            playerProxy = ScrollView.ServiceLocator.GetService<PlayerProxy>();
			// The delegate ignores its argument and answers with the sprite nearest centerVector.
			ScrollView.scrollView.center = (Transform trans) =>
            {
                return GetCenterTransform();
            };
			ScrollView.scrollView.scrollOffset = -55;

            // Every scroll value change feeds the stillness countdown in UpdatePosition.
            scrollRect.onValueChanged.AddListener(delegate
            {
                UpdatePosition();
            });
            
            Refresh();
            
        }



        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(int toLevel = -1)
        {
            UpdateViews(LevelTypeTools.GetLevels());
            // Only the first refresh works out a start level; later refreshes return to the stored
            // alreadyLevel.
            if (alreadyLevel == -1)
            {
				alreadyLevel = Convert.ToInt32(LevelTypeTools.GetOrCreateLevel());
                if (toLevel == -1)
                {
                    int overLeve = VELVEREN.Data.DataConfig.ToRelativedLevel(alreadyLevel);
                    scrollRect.velocity = Vector2.zero;
                    // With LevelsCount 10: a relative level of -1 or 11 reads 0, 10 is clamped to
                    // 9, and 4 reads 4.
                    if (overLeve < 0 || overLeve > LevelsCount)
                    {
                        //超出界面 刷新
                        ScrollCircle.Instance.Read(0);
                    }
                    else
                        ScrollCircle.Instance.Read((overLeve > LevelsCount - 1) ? (overLeve - 1) : overLeve);
                }
                else
                {
                    // An explicit target enters that level's scene at once, then centers the list
                    // on it and stores it as alreadyLevel.
                    DealyJumpToScene(toLevel);
                    alreadyLevel = toLevel;
                    ScrollCircle.Instance.Read(alreadyLevel);
                    OnClick(alreadyLevel);
                }
            }
            else
            {
                ScrollCircle.Instance.Read(alreadyLevel);
            }

            UpdatePosition();
        }

        /// <summary>
        /// 显示动画
        /// </summary>
        public void ShowAnim()
        {
            // Skips while isAnim is set; otherwise resets each item's angle with SetItemAngle(-1).
            if (isAnim) return;


            if (levelItems == null) return;

            foreach (var item in items)
            {
                item.SetItemAngle(-1);
            }
            isAnim = false;
        }


        public void UpdatePosition()
        {

            // While the guide is waiting, or while cue 20001 plays with checkFlag set, the list is
            // held still and the countdown does not advance.
            if ((checkFlag && CriAudioController.instance.IsPlaying(20001)) || GuiderConfig.WaitForTest)
            {
                scrollRect.velocity = Vector2.zero;
                return;
            }

            // A position within 0.0000005 of the last one counts as no movement, and each such
            // call takes one frame's delta off the countdown.
            if (Mathf.Abs(lastSet - scrollRect.horizontalNormalizedPosition) <= 0.0000005)
            {
                noMoveCountTime -= GameTime.deltaTime;
                if (noMoveCountTime < 0)
                {

                    noMoveCountTime = 3;

                    var focItem = GetCenterTransform();
                    

                    if (focItem == null)
                        return;

                    var item = focItem.GetComponent<LevelItem>();
                    if(item == null)
                    {
                        return;
                    }
                    // The level is entered only if the centered item's button is interactable, and
                    // the jump animation plays either way.
                    item.DoDelayClick();

					ScrollView.scrollView.JumpAnim(Time.deltaTime * 0.25f, focItem.gameObject);

                    return;
                }
            }
            else
            {
                noMoveCountTime = 3;
            }
            lastSet = scrollRect.horizontalNormalizedPosition;

        }


        /// <summary>
        /// Rebuilds the visible set on every call. It clears centerTransfrom's children, hides
        /// every item, then reactivates each scroll sprite except head and tail and picks the one
        /// nearest centerVector in x and y. Ties go to the later sprite because the test is &lt;=,
        /// so distances 5, 3, 3 select the third. Active items then rescale through ShowAnim.
        /// Returns null when there are only head and tail.
        /// </summary>
        private Transform GetCenterTransform()
        {
            float distance = -1;
            int index = -1;
            TrashMan.DestroyChildren(centerTransfrom);
            items.ForEach(s => s.gameObject.SetActive(false));
            ScrollView.scrollView.sprits.ForEach(s =>
            {
				if (ReferenceEquals(s.transform, ScrollView.scrollView.head))
                    return;//过滤首部
				if (ReferenceEquals(s.transform, ScrollView.scrollView.tail))
                    return;//过滤尾部
                var dis = Vector2.Distance(new Vector2(s.rectTransfrom.position.x, s.rectTransfrom.position.y), new Vector2(centerVector.x, centerVector.y));
                s.gameObject.SetActive(true);
				// Each sprite records its own position in the sprits list.
				s.index = ScrollView.scrollView.sprits.IndexOf(s);
				if(distance<0)
				{
					distance = dis;
					index =  ScrollView.scrollView.sprits.IndexOf(s);
				}

                if(dis <= distance)
                {
					distance = dis;
					index =  ScrollView.scrollView.sprits.IndexOf(s);
                }

            });

            items.ForEach(item =>
            {
                if (item.gameObject.activeSelf)
                    item.transform.GetComponent<LevelItem>().ShowAnim();
            });
            if (index == -1)
                return null;

            return ScrollView.scrollView.sprits[index].transform;
        }
        

        /// <summary>
        /// 延迟跳转关卡
        /// </summary>
        /// <param name="level"></param>
        public void DealyJumpToScene(int level)
        {
            // The level chosen is the one its scene's fight plays.
            EnterViewPanel.OnLevelEnter(level);
            // Stores the player's Level + 1 as the base level before the scene changes.
            BeforeJumpScene();
            // The scene jump is passed level + 2, not level.
            StartCoroutine(WaitTime.DelayToInvokeDo(new Action(() =>
            {
                JumpMainView.ThreelJumpToSceneWillDestroy(level + 2);
            }),0));
        }

        private void BeforeJumpScene()
        {
            LevelTypeTools.SetBaseLevel(playerProxy.Level + 1);
        }
    }
}
