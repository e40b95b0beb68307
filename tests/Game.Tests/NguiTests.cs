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
    }
}
