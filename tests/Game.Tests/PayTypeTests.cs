using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The phone SDK tells the predicted payment channel as JSON in single quotes; PayTypeController
    /// reads its method_id (MiniJSON), keeps only the channels it knows, falls back on the SIM
    /// carrier's (37 when there is none), and stores the choice in the save data.
    /// </summary>
    public class PayTypeTests
    {
        [Fact]
        public void PredictedChannelIsReadFromTheSdkJsonOrFallsBack()
        {
            Assert.NotNull(ISingleton<PayTypeController>.Instance);
            SkyNetSDKController sdk = new GameObject("PayTypeTestsSdk").AddComponent<SkyNetSDKController>();

            sdk.OnGetPredictPaymentSuccess("{'method_id': 26, 'other': [1, 2.5, {'a': null}]}");
            Assert.Equal("26", PayTypeController.PayType);
            Assert.Equal("26", GDM.getSaveAbleData<GameData>().m_strLocalPayType);

            sdk.OnGetPredictPaymentSuccess("{'method_id': '32'}");
            Assert.Equal("32", PayTypeController.PayType);

            foreach (string reply in new[] { "{'method_id': '99'}", "['method_id', 7]", "{'method_id': 7", "" })
            {
                sdk.OnGetPredictPaymentSuccess("{'method_id': '7'}");
                sdk.OnGetPredictPaymentSuccess(reply);
                Assert.Equal("37", PayTypeController.PayType);
                Assert.Equal("37", GDM.getSaveAbleData<GameData>().m_strLocalPayType);
            }
        }
    }
}
