/*
 * Builds one round of an odd-one-out grid where exactly one tile differs from the rest in color,
 * texture or rotation. InitObjects clears the container, sizes a square grid from the configured
 * item count, asks GetSubRoundItemModels for item models, instantiates one tile per unit of each
 * model's Count, pads with hidden placeholders and shuffles sibling order. GetSubRoundItemModels
 * retries random combinations until the chosen attribute is unique to the answer. LoadRoundScene
 * then runs a coroutine that sizes each tile's background and icon. RoundStart and RoundOver show
 * and hide the container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.SingleGameNodes.Game1.M;
using Games.SingleGameNodes.Game1.V;
using Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Games.SingleGameNodes.Game1.C
{
    public class Game1Controller : HotFixBase
    {
        public Game1Node View { get; set; }
        public Game1Model Model { get; set; }
        /// <summary>
        /// Set by InitObjects to the tile built from the model whose Count is 1.
        /// </summary>
        public Game1Item Answer { get; private set; }
        public bool Interactable { get; set; }

        /// <summary>
        /// Every tile created this round, placeholders included; later steps use its count for the
        /// square fill and the shuffle range.
        /// </summary>
        private List<Game1Item> _instantiatedItems;
        /// <summary>
        /// Only the real tiles built from item models, without placeholders.
        /// </summary>
        private List<Game1Item> _displayedItems;
        private List<Game1Item> _placeholderItems;

        /// <summary>
        /// 初始化游戏数据
        /// </summary>
        public void InitGameDataAndPanel()
        {
            InitObjects();
        }

        public IEnumerator LoadRoundSceneEnumerator()
        {
            // Yields one frame so the container's layout has applied the cell size set in
            // InitObjects before the tile rects are read. Each tile is expected to have a
            // background as child 0, which in turn has the icon as its child 0.
            yield return WaitForUtils.WaitFrame;
            foreach (var item in _instantiatedItems)
            {
                var itemTransform = item.transform;
                var itemBgTransform = itemTransform.GetChild(0);
                var iconTransform = itemBgTransform.GetChild(0);
                var itemBg = (RectTransform)itemBgTransform;
                var icon = (RectTransform)iconTransform;
                var itemRect = (RectTransform)itemTransform;
                itemBg.sizeDelta = itemRect.sizeDelta;
                // The background copies the tile size; the icon copies it too but is capped at 350
                // per side, so a 400-wide tile gets a 350x350 icon.
                if (itemBg.sizeDelta.x < 7 * 50)
                {
                    icon.sizeDelta = itemBg.sizeDelta;
                }
                else
                {
                    icon.sizeDelta = Vector2.one * 7 * 50;
                }
            }
        }

        public void LoadRoundScene()
        {
            View.StartCoroutine(LoadRoundSceneEnumerator());
        }

        /// <summary>
        /// Shows the grid and reopens interaction; InitObjects also sets Interactable.
        /// </summary>
        public void RoundStart()
        {
            View.itemsContainer.gameObject.SetActive(true);
            View.PlayTempSound("GameEnterOrExit");
            Interactable = true;
        }

        public void RoundOver()
        {
            View.itemsContainer.gameObject.SetActive(false);
        }

        /// <summary>
        /// 初始化物体
        /// </summary>
        public void InitObjects()
        {
            // No action is passed, so existing lists are only cleared, and a null list is created.
            InitList(ref _instantiatedItems);
            InitList(ref _displayedItems);
            InitList(ref _placeholderItems);
            UIUtils.DestroyChildren(View.itemsContainer.transform);

            int lineItemCount;
            // Side length is the ceiling of the square root: 9 items gives 3, and 10 items gives
            // 3+1=4, a 16-cell grid.
            var sqrt = (int)Math.Sqrt(Model.RoundConfig.ItemCount);
            if (sqrt * sqrt == Model.RoundConfig.ItemCount)
            {
                lineItemCount = sqrt;
            }
            else
            {
                lineItemCount = sqrt + 1;
            }

            var spacing = Vector2.one * 10f;
            // Cells fill the container after the gaps: an 800x800 container with 3 columns and
            // gaps of 10 gives floor((800-20)/3) = 260.
            var cellSize = (Vector2Int.FloorToInt((View.itemsContainer.GetComponent<RectTransform>().rect.size - spacing * (lineItemCount - 1)) / lineItemCount));

            View.itemsContainer.spacing = spacing;
            View.itemsContainer.cellSize = cellSize;
            View.itemsContainer.constraintCount = lineItemCount;

            var totalItemModels = GetSubRoundItemModels();

            foreach (var itemModel in totalItemModels)
            {
                // A model with Count n becomes n identical tiles.
                for (var j = itemModel.Count; j > 0; j--)
                {
                    var item = UnityEngine.Object.Instantiate(View.itemPrefab, View.itemsContainer.transform).GetComponent<Game1Item>();
                    _instantiatedItems.Add(item);
                    _displayedItems.Add(item);
                    item.Controller = this;
                    item.ColorIndex = itemModel.ColorIndex;
                    item.TextureIndex = itemModel.TextureIndex;
                    item.RotateType = itemModel.RotateType;

                    // Any model with Count 1 is marked as the answer; GetSubRoundItemModels gives
                    // every other model at least 2 unless a configured rotation count is negative.
                    if (itemModel.Count == 1)
                    {
                        item.ItemType = Game1ItemType.Answer;
                        Answer = item;
                    }
                    else
                    {
                        item.ItemType = Game1ItemType.IncorrectAnswer;
                    }
                }
            }

            //添加Placeholder  补充到方阵最大限度
            while (_instantiatedItems.Count < lineItemCount * lineItemCount)
            {
                // Placeholders fill the rest of the square so the grid keeps the same number of
                // columns and rows; they get no Controller or visual indices.
                var placeholderObj = UnityEngine.Object.Instantiate(View.itemPrefab, View.itemsContainer.transform);
                placeholderObj.name = "item (占位)";
                var placeholderItem = placeholderObj.GetComponent<Game1Item>();
                placeholderItem.ItemType = Game1ItemType.Placeholder;
                _instantiatedItems.Add(placeholderItem);
                _placeholderItems.Add(placeholderItem);

                //把图标隐藏起来
                placeholderItem.icon.gameObject.SetActive(false);
            }

            //打乱物体的顺序
            foreach (var item in _instantiatedItems)
            {
                // Moves each tile to a random sibling index, which mixes answer, decoys and
                // placeholders in the layout order.
                item.transform.SetSiblingIndex(Random.Range(0, _instantiatedItems.Count));
            }

            //完成升成  进入游戏
            AudioManager.Instance.PlayTempSound("GameDelete");

            Interactable = true; //开启交互
        }

        #region 方法

        /// <summary>
        /// Runs the optional action on each element before clearing, or creates the list if it is
        /// null.
        /// </summary>
        private void InitList<T>(ref List<T> list, Action<T> action = null)
        {
            if (list == null)
            {
                list = new List<T>();
            }
            else
            {
                list.ForEach(e => action?.Invoke(e));
                list.Clear();
            }
        }

        private List<Game1ItemModel> GetSubRoundItemModels()
        {
            // Chooses which attribute will set the answer apart: 0 means color, 1 texture, and 2
            // or 3 rotation, as the checks near the end of this method show.
            var differentType = Model.RoundConfig.DifferentType.Random();
            var clockwiseItemCount = Model.RoundConfig.ClockwiseItemCount;
            var counterclockwiseItemCount = Model.RoundConfig.CounterclockwiseItemCount;
            // A rotated group of 1 would be taken for the answer by InitObjects, so a count of 1
            // becomes 0 unless the answer itself is that rotated tile, as in cases 2 and 3.
            switch (differentType)
            {
                case 0:
                case 1:
                    if (clockwiseItemCount == 1)
                    {
                        clockwiseItemCount = 0;
                    }

                    if (counterclockwiseItemCount == 1)
                    {
                        counterclockwiseItemCount = 0;
                    }

                    break;
                case 2:
                    clockwiseItemCount = 1;
                    if (counterclockwiseItemCount == 1)
                    {
                        counterclockwiseItemCount = 0;
                    }

                    break;
                case 3:
                    counterclockwiseItemCount = 1;
                    if (clockwiseItemCount == 1)
                    {
                        clockwiseItemCount = 0;
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(differentType));
            }

            var items = new List<Game1ItemModel>();
            var count = -1;
            while (true)
            {
                // Gives up after 10001 attempts, shows a tip and exits the game, returning
                // whatever the last attempt left in the list.
                if (++count > 10000)
                {
                    TipManager.Instance.OpenTip(TipType.SimpleTip, "生成失败", 3f);
                    SingleGameManager.Instance.GameExit(true);
                    return items;
                }

                items.Clear();
                // Picks ColorCount distinct color indices and TextureCount texture indices from
                // the ranges the view offers.
                var colors = Enumerable.Range(0, View.allPossibleColors.Length).TakeRandom(Model.RoundConfig.ColorCount);
                var textures = Enumerable.Range(0, View.allPossibleTextures.Length).TakeRandom(Model.RoundConfig.TextureCount);
                // Each non-answer model needs at least 2 tiles and the answer needs 1, so 9 items
                // allow at most (9+1)/2 = 5 models: 1 + 4*2 = 9.
                var maxPairCount = (Model.RoundConfig.ItemCount + 1) / 2;
                // Each rotated clone takes up one model slot. For example, 9 items with one
                // counterclockwise group gives 5-1 = 4.
                var pairCount = maxPairCount - (clockwiseItemCount == 0 ? 0 : 1) - (counterclockwiseItemCount == 0 ? 0 : 1);
                // Random.Range with ints excludes the upper bound, so modelCount is in 2..pairCount;
                // pairCount must be at least 2 or the range is empty.
                var modelCount = Random.Range(2, pairCount + 1);
                // Builds the color-and-texture combinations with Multiply, then keeps modelCount
                // of them, all unrotated and still at Count 0.
                items.AddRange(colors.Multiply(textures, (colorIndex, textureIndex) => new Game1ItemModel
                {
                    ColorIndex = colorIndex,
                    TextureIndex = textureIndex,
                    RotateType = Game1ItemRotateType.None,
                    Count = 0,
                    IsAnswer = false,
                    HasRotatedSiblings = false
                }).TakeRandom(modelCount));

                var answer = items.Random();
                answer.IsAnswer = true;
                answer.Count = 1;

                //变化逻辑
                Game1ItemModel pair1, pair2;
                switch (differentType)
                {
                    case 0:
                    case 1:
                        //0  颜色，纹理两个不同元素
                        //1  颜色，旋转两个不同元素
                        pair1 = items.Random(e => e != answer);
                        // Each rotated clone copies a non-answer model's color and texture; pair1
                        // and pair2 may be the same model.
                        pair2 = items.Random(e => e != answer);
                        if (clockwiseItemCount != 0)
                        {
                            pair1.HasRotatedSiblings = true;
                            var clonePair1 = (Game1ItemModel)pair1.Clone();
                            clonePair1.RotateType = Game1ItemRotateType.Clockwise;
                            clonePair1.Count = clockwiseItemCount;
                            clonePair1.HasRotatedSiblings = true;
                            items.Add(clonePair1);
                        }

                        if (counterclockwiseItemCount != 0)
                        {
                            pair2.HasRotatedSiblings = true;
                            var clonePair2 = (Game1ItemModel)pair2.Clone();
                            clonePair2.RotateType = Game1ItemRotateType.Counterclockwise;
                            clonePair2.Count = counterclockwiseItemCount;
                            clonePair2.HasRotatedSiblings = true;
                            items.Add(clonePair2);
                        }

                        break;
                    case 2:
                        //2  颜色，纹理 随机出答案的顺逆、颜色、纹理出来，其他两个物体颜色纹理一样
                        pair1 = answer;
                        // The answer becomes the single clockwise tile. Its unrotated clone, which
                        // later gets Count 2, shares its color and texture, so only rotation tells
                        // it apart.
                        pair1.RotateType = Game1ItemRotateType.Clockwise;
                        pair1.HasRotatedSiblings = true;
                        var clone = (Game1ItemModel)pair1.Clone();
                        clone.RotateType = Game1ItemRotateType.None;
                        clone.Count = 0;
                        clone.IsAnswer = false;
                        clone.HasRotatedSiblings = true;
                        items.Add(clone);

                        if (counterclockwiseItemCount != 0)
                        {
                            // Only a model not yet paired with a rotated copy is chosen, which
                            // leaves out the answer and its clone.
                            pair2 = items.Random(e => !e.HasRotatedSiblings);
                            pair2.HasRotatedSiblings = true;
                            clone = (Game1ItemModel)pair2.Clone();
                            clone.RotateType = Game1ItemRotateType.Counterclockwise;
                            clone.Count = counterclockwiseItemCount;
                            clone.HasRotatedSiblings = true;
                            items.Add(clone);
                        }

                        break;
                    case 3:
                        //3  颜色，纹理 随机出答案的顺逆、颜色、纹理出来，其他两个物体颜色纹理一样
                        pair2 = answer;
                        // Mirrors case 2: the answer is the single counterclockwise tile, with an
                        // unrotated twin.
                        pair2.RotateType = Game1ItemRotateType.Counterclockwise;
                        pair2.HasRotatedSiblings = true;
                        clone = (Game1ItemModel)pair2.Clone();
                        clone.RotateType = Game1ItemRotateType.None;
                        clone.Count = 0;
                        clone.IsAnswer = false;
                        clone.HasRotatedSiblings = true;
                        items.Add(clone);

                        if (clockwiseItemCount != 0)
                        {
                            pair1 = items.Random(e => !e.HasRotatedSiblings);
                            pair1.HasRotatedSiblings = true;
                            clone = (Game1ItemModel)pair1.Clone();
                            clone.RotateType = Game1ItemRotateType.Clockwise;
                            clone.Count = clockwiseItemCount;
                            clone.HasRotatedSiblings = true;
                            items.Add(clone);
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(differentType));
                }

                // Models still at 0 get the minimum decoy size of 2.
                foreach (var item in items.Where(e => e.Count == 0))
                {
                    item.Count = 2;
                }

                // When the minimum counts already exceed ItemCount, this attempt is dropped and a
                // new random set is drawn.
                if (items.Sum(e => e.Count) > Model.RoundConfig.ItemCount)
                {
                    continue;
                }

                // Tops up random non-answer models one tile at a time. For example, 3 models of
                // 1+2+2 = 5 with 9 items gives 4 increments.
                while (items.Sum(e => e.Count) != Model.RoundConfig.ItemCount)
                {
                    items.Random(e => e != answer).Count++;
                }

                // Counts models, not tiles. The distinguishing attribute must match the answer in
                // exactly one model, and each other attribute in at least two, so the answer is
                // never unique in more than one way.
                bool colorMatched, textureMatched, rotateMatched;
                switch (differentType)
                {
                    case 0:
                        colorMatched = items.Count(e => e.ColorIndex == answer.ColorIndex) == 1;
                        textureMatched = items.Count(e => e.TextureIndex == answer.TextureIndex) >= 2;
                        rotateMatched = items.Count(e => e.RotateType == answer.RotateType) >= 2;
                        break;
                    case 1:
                        colorMatched = items.Count(e => e.ColorIndex == answer.ColorIndex) >= 2;
                        textureMatched = items.Count(e => e.TextureIndex == answer.TextureIndex) == 1;
                        rotateMatched = items.Count(e => e.RotateType == answer.RotateType) >= 2;
                        break;
                    case 2:
                    case 3:
                        colorMatched = items.Count(e => e.ColorIndex == answer.ColorIndex) >= 2;
                        textureMatched = items.Count(e => e.TextureIndex == answer.TextureIndex) >= 2;
                        rotateMatched = items.Count(e => e.RotateType == answer.RotateType) == 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(differentType));
                }

                if (colorMatched && textureMatched && rotateMatched)
                {
                    break;
                }
            }

            // On success the counts sum exactly to ItemCount, with one model at Count 1.
            return items;
        }

        #endregion
    }
}
