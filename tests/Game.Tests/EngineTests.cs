/*
 * Drives StartSceneController's fade from gray to full colour over engine frames, reading the
 * shader's _GrayValue on the material of a house under the scene root.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The town's scene lighting (StartSceneController) over the engine's frames.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void StartSceneLightensAfterOneSecondAndEndsAtFullColour()
        {
            var root = new GameObject("StartScene");
            var house = new GameObject("House");
            house.transform.SetParent(root.transform);
            var material = new Material(Shader.Find("MHRun/SceneBuilder/StartSceneShader"));
            house.AddComponent<MeshRenderer>().sharedMaterials = new[] { material };
            var scene = root.AddComponent<StartSceneController>();

            scene.SetGrayState(true);
            scene.SetLightStateWithTime(2f);
            for (int i = 0; i < 25; i++) Engine.Frame();
            // The value is still 0 after 25 frames, so the fade has not begun.
            Assert.Equal(0f, material.GetFloat("_GrayValue"));

            for (int i = 0; i < 36; i++) Engine.Frame();
            // After 61 frames the 2-second fade is about halfway.
            Assert.InRange(material.GetFloat("_GrayValue"), 0.4f, 0.6f);

            for (int i = 0; i < 40; i++) Engine.Frame();
            Assert.Equal(1f, material.GetFloat("_GrayValue"));
            // Destroy takes effect at the end of a frame, so one more frame removes the root
            // before the next test.
            Object.Destroy(root);
            Engine.Frame();
        }
    }
}
