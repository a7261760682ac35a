/*
 * Draws a full-screen overlay from a one-pixel texture and moves its color toward a target at a
 * fixed rate per second, which StartFade sets. Awake starts the overlay at 90 percent black. A
 * fade to black also starts a countdown in Update, and the static doneFading flag is raised when
 * it ends, for other code to poll.
 */
using UnityEngine;

public class fade : MonoBehaviour {

			GUIStyle m_BackgroundStyle = new GUIStyle(); // Style for background tiling
			Texture2D m_FadeTexture; // 1x1 pixel texture used for fading
			Color m_CurrentScreenOverlayColor = new Color(0,0,0,0); // default starting color: black and fully transparrent
			Color m_TargetScreenOverlayColor = new Color(0,0,0,0); // default target color: black and fully transparrent
			Color m_DeltaColor = new Color(0,0,0,0); // the delta-color is basically the "speed / second" at which the current color should change
			int m_FadeGUIDepth = -1000; // make sure this texture is drawn on top of everything
			bool black;
			public float timer = -1;
			public static bool doneFading =false;
			
			void Awake()
			{
				doneFading =false;
				// -10 lies below the -5 band, so doneFading stays false until a fade to black has
				// run its countdown.
				timer =-10;
				m_FadeTexture = new Texture2D(1, 1);
				m_BackgroundStyle.normal.background = m_FadeTexture;
				SetScreenOverlayColor(new Color(0, 0, 0, 0.9f));
			}
			
			void OnGUI()
			{
				// OnGUI runs for several events a frame: the color moves on the repaint alone.
				if (Event.current.type == EventType.Repaint && m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor)
				{
					// if the difference between the current alpha and the desired alpha is smaller than delta-alpha * deltaTime, then we're pretty much done fading:
					if (Mathf.Abs(m_CurrentScreenOverlayColor.a - m_TargetScreenOverlayColor.a) < Mathf.Abs(m_DeltaColor.a) * Time.deltaTime)
					{
						m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
						// Setting the exact target keeps the last step from overshooting it.
						SetScreenOverlayColor(m_CurrentScreenOverlayColor);
						m_DeltaColor = new Color(0, 0, 0, 0);
					}
					
				else
					{
						// fade!
						SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime);
					}
				}
				
				// only draw the texture when the alpha value is greater than 0:
				if (m_CurrentScreenOverlayColor.a > 0)
				{
				GUI.depth = m_FadeGUIDepth;
				GUI.Label(new Rect(-10, -10, Screen.width+10, Screen.height+10), m_FadeTexture, m_BackgroundStyle);
					}
			}
			
			public void SetScreenOverlayColor(Color newScreenOverlayColor)
			{
				m_CurrentScreenOverlayColor = newScreenOverlayColor;
				m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
				// Apply uploads the changed pixel; without it the drawn texture keeps its old
				// color.
				m_FadeTexture.Apply();
			}
			
			// Fades from the current color to the new screenOverlayColor in "fadeDuration" seconds.
			public void StartFade(Color newScreenOverlayColor, float fadeDuration,bool toBlack)
			{
				if (toBlack) {
						// 50 at 30 units per second gives about 1.7 seconds before doneFading is
						// set.
						timer =50;
				}
				if (fadeDuration <= 0.0f)
				{
					// A zero or negative duration jumps straight to the color instead of dividing
					// by the duration.
					SetScreenOverlayColor(newScreenOverlayColor);
					m_TargetScreenOverlayColor = newScreenOverlayColor;
				}
				
				else
				{
							// setup the screen fader to change to the target color in "fadeDuration" seconds
							m_TargetScreenOverlayColor = newScreenOverlayColor;
							// Example: going from alpha 0.9 to 0 over 2 seconds gives a delta
							// alpha of -0.45 per second.
							m_DeltaColor = (m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration;
				}
			}
	void Update(){
				if (timer > 0) {
						timer -= Time.deltaTime*30;
				}
				// Once the countdown passes zero, timer stops changing and stays in this band, so
				// doneFading stays true.
				if (timer <= 0 && timer > -5) {
					doneFading =true;
				}
	}
}
