using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The UI kit stand-in as the game's pieces use it: tweens run on the engine's frames and call
    /// their finished handlers, and grids lay out what the lists put in them.
    /// </summary>
    public class NguiTests
    {
        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Engine.Frame();
        }

        [Fact]
        public void SpeedUpTipsFadesInFinishesItsTweenAndHidesAfterASecond()
        {
            var go = new GameObject("SpeedUpTips");
            var sprite = go.AddComponent<UISprite>();
            var tween = go.AddComponent<TweenAlpha>();
            tween.from = 0f;
            tween.to = 1f;
            tween.duration = 0.5f;
            tween.enabled = false;
            int finished = 0;
            tween.AddOnFinished(() => finished++);
            var tips = go.AddComponent<SpeedUpTips>();
            tips.tween = tween;
            go.SetActive(false);

            tips.ShowTips();
            Assert.True(go.activeSelf);
            Assert.Equal(0f, sprite.alpha);
            Frames(8);
            Assert.InRange(sprite.alpha, 0.3f, 0.7f);
            Assert.Equal(0, finished);
            Frames(10);
            Assert.Equal(1f, sprite.alpha);
            Assert.False(tween.enabled);
            Assert.Equal(1, finished);
            Frames(14);
            Assert.False(go.activeSelf);
            Object.Destroy(go);
            Frames(1);
        }

        [Fact]
        public void BlinkPingPongsTheAlphaBetweenItsTwoValues()
        {
            var go = new GameObject("Blink");
            var label = go.AddComponent<UILabel>();
            var blink = go.AddComponent<Blink>();
            Frames(1);
            Assert.Equal(blink.alphaFrom, label.alpha, 3);
            Frames((int)(blink.BlinkRate * 30));
            Assert.Equal(blink.alphaTo, label.alpha, 1);
            Frames((int)(blink.BlinkRate * 30));
            Assert.Equal(blink.alphaFrom, label.alpha, 1);
            Object.Destroy(go);
            Frames(1);
        }

        /// <summary>
        /// A list row as the game's scroll lists have them: shows its data, closes itself.
        /// </summary>
        public class Row : MonoBehaviour, IUtilityItem
        {
            public string m_sData;

            public void Setup<D>(D data)
            {
                m_sData = data as string;
                gameObject.SetActive(true);
            }

            public void CloseSelf()
            {
                gameObject.SetActive(false);
            }
        }

        static string Data(Transform t)
        {
            return t.GetComponent<Row>().m_sData;
        }

        [Fact]
        public void UpdateItemFillsTheGridWhichLaysOutTheShownRowsInItsCustomOrder()
        {
            var gridGo = new GameObject("Grid");
            var grid = gridGo.AddComponent<UIGrid>();
            grid.maxPerLine = 2;
            grid.cellWidth = 100f;
            grid.cellHeight = 50f;
            grid.sorting = UIGrid.Sorting.Custom;
            grid.onCustomSort = (a, b) => string.CompareOrdinal(Data(b), Data(a));
            var source = new GameObject("Row");
            source.AddComponent<Row>();
            var rows = new List<Row>();

            UIUpdateItemUtility.UpdateItem(new List<string> { "a", "b", "c" }, rows, source, gridGo.transform, grid);
            Assert.Equal(3, rows.Count);
            Assert.Equal(new Vector3(0f, 0f, 0f), rows[2].transform.localPosition);
            Assert.Equal(new Vector3(100f, 0f, 0f), rows[1].transform.localPosition);
            Assert.Equal(new Vector3(0f, -50f, 0f), rows[0].transform.localPosition);

            UIUpdateItemUtility.UpdateItem(new List<string> { "p", "q" }, rows, source, gridGo.transform, grid);
            Assert.False(rows[2].gameObject.activeSelf);
            Assert.Equal(new[] { "q", "p" }, grid.GetChildList().ConvertAll(Data).ToArray());
            Assert.Equal(new Vector3(0f, 0f, 0f), rows[1].transform.localPosition);
            Assert.Equal(new Vector3(100f, 0f, 0f), rows[0].transform.localPosition);

            Object.Destroy(gridGo);
            Object.Destroy(source);
            Frames(1);
        }
    }
}
