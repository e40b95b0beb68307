/*
 * Loops a LineRenderer beam forever. Its end point grows from m_vctStartPos toward m_vctEndPos
 * over m_dFireTime and holds for m_dEffectLastTime. It then fades alpha and width to zero over
 * another m_dEffectLastTime and stays hidden for m_dWaitTime before repeating. Point 0 is never
 * set here, so it keeps whatever the renderer already holds.
 */
using UnityEngine;
using System.Collections;

public class FallOut : MonoBehaviour {

		private LineRenderer m_kLineRender;
		[SerializeField]
		private float m_dStartWidth;
		[SerializeField]
		private float m_dEndWith;
		[SerializeField]
		private Color m_kStartColor;
		[SerializeField]
		private Color m_kEndColor;
		[SerializeField]
		private Vector3 m_vctStartPos;
		[SerializeField]
		private Vector3 m_vctEndPos;
		[SerializeField]
		private float m_dFireTime;
		[SerializeField]
		private float m_dEffectLastTime;
		[SerializeField]
		private float m_dFallOutDuration;
		[SerializeField]
		private float m_dWaitTime;

	
		/// <summary>
		/// The phases run strictly in sequence because each yield return of a nested routine waits
		/// for that routine to finish.
		/// </summary>
		IEnumerator Start()
		{
				m_kLineRender = GetComponent<LineRenderer> ();

				while (true) {
						yield return showLineRender ();
						yield return fallOutLineRender();
						yield return new WaitForSeconds (m_dWaitTime);
				}
		}




		IEnumerator showLineRender()
		{
				float dStartTime = Time.time;

				m_kLineRender.enabled = true;
				m_kLineRender.SetColors (m_kStartColor, m_kEndColor);
				m_kLineRender.SetWidth (m_dStartWidth, m_dEndWith);
								
				Vector3 vctNow = Vector3.zero;

				// Progress is measured against m_dFireTime, so the end point reaches m_vctEndPos
				// as the fire time completes. Lerp clamps ratios above 1.
				while ((Time.time - dStartTime) <= m_dFireTime) {
						
						float dRatio = (Time.time - dStartTime) / m_dFireTime;
						
						vctNow = Vector3.Lerp (m_vctStartPos, m_vctEndPos, dRatio);
						m_kLineRender.SetPosition (1, vctNow);

						yield return null;
				}

				// The hold reuses m_dEffectLastTime, so one value sets both the hold and the fade
				// length.
				yield return new WaitForSeconds(m_dEffectLastTime);


		}


		IEnumerator fallOutLineRender()
		{
				float dStartTime = Time.time;

				while ((Time.time - dStartTime) <= m_dEffectLastTime) {
						
						// Example: with m_dEffectLastTime 0.5, at 0.25 s the ratio is 0.5, which
						// gives half alpha and half the configured widths.
						float dRatio = (Time.time - dStartTime) / m_dEffectLastTime;

						//Color
						Color kStartColor = m_kStartColor;
						// Alpha restarts from 1 whatever alpha the configured colors carry.
						kStartColor.a = Mathf.Lerp (1f, 0f, dRatio);

						Color kEndColor = m_kEndColor;
						kEndColor.a = Mathf.Lerp (1f, 0f, dRatio);
						m_kLineRender.SetColors(kStartColor,kEndColor);

						//Width
						float dStartWidth = Mathf.Lerp (m_dStartWidth, 0f, dRatio);
						float dEndWith = Mathf.Lerp (m_dEndWith, 0f, dRatio);
						m_kLineRender.SetWidth (dStartWidth, dEndWith);
						
						yield return null;
				}

				// The renderer stays hidden through the wait until showLineRender enables it
				// again.
				m_kLineRender.enabled = false;


		}
	






}
