/*
 * Scrolls a mesh's shared material texture. X loops continuously, while Y climbs until the
 * displayed Y offset reaches 0.9. Both axes then pause for m_dWaitConstantTime seconds, after
 * which Y restarts from zero.
 */
using UnityEngine;

public class UVScrollerper3 : MonoBehaviour
{


        [SerializeField]
        private MeshRenderer m_mesh;
        [SerializeField]
        private float m_multiplierX;
        [SerializeField]
        private float m_multiplierY;

        private float m_percentageX;
        private float m_percentageY;
        [SerializeField]
        private float m_dWaitConstantTime = 3f;

        private float m_dWaitingTime = 0;

        private bool m_bWait2Change = false;

        void Update()
        {

                if (m_dWaitingTime > 0) {
						m_dWaitingTime -= Time.deltaTime;
						return;
				} 

                m_percentageX += (Time.deltaTime * m_multiplierX);
					
				// Keeps X within -1..1 by stepping one whole unit.
				if (m_percentageX > 1.0f) 
						m_percentageX -= 1;
				else if (m_percentageX < -1f)
						m_percentageX += 1;
		

				if(m_bWait2Change)
				{
						m_bWait2Change = false;
						m_percentageY = 0;
				}
				else
                	m_percentageY += (Time.deltaTime * m_multiplierY);

                // Example: m_percentageY of 1.95 gives Repeat 1.95, minus 1, which is 0.95 and
                // triggers the pause. After the pause, Y resets to 0 and the displayed offset
                // restarts at -1.
                float dTemp = Mathf.Repeat( m_percentageY,2f) - 1;

                m_mesh.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(m_percentageX, dTemp));

                if (dTemp >= 0.9f) {
						m_dWaitingTime = m_dWaitConstantTime;
						m_bWait2Change = true;
			}
        }
}
