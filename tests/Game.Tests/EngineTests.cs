using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The engine stand-in as the frame loop drives the game's scripts.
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
            Assert.Equal(0f, material.GetFloat("_GrayValue"));

            for (int i = 0; i < 36; i++) Engine.Frame();
            Assert.InRange(material.GetFloat("_GrayValue"), 0.4f, 0.6f);

            for (int i = 0; i < 40; i++) Engine.Frame();
            Assert.Equal(1f, material.GetFloat("_GrayValue"));
            Object.Destroy(root);
            Engine.Frame();
        }

        [Fact]
        public void PlaceholderPrefabFillsSerializedFieldsAndCopiesPointIntoTheCopy()
        {
            var prefab = Resources.Load<CustomTroggle>("Prefabs/Test/CustomTroggle");
            Assert.NotNull(prefab.transform.Find("On"));
            Assert.NotNull(prefab.transform.Find("Off"));

            var toggle = Object.Instantiate(prefab);
            toggle.IsOn = true;
            Assert.True(toggle.transform.Find("On").gameObject.activeInHierarchy);
            Assert.False(toggle.transform.Find("Off").gameObject.activeSelf);
            Assert.True(prefab.transform.Find("Off").gameObject.activeSelf);

            toggle.IsOn = false;
            Assert.False(toggle.transform.Find("On").gameObject.activeSelf);
            Object.Destroy(toggle.gameObject);
            Engine.Frame();
        }
    }
}
