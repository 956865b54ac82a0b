/*
 * Shows a blurred snapshot of the screen behind a UI panel. Each time the component is enabled, it
 * hides its RawImage and the panel's CanvasGroup, then captures the finished frame. It downsamples
 * and blurs that frame on the GPU into a screen-sized RenderTexture. It then shows the result and
 * restores the panel's alpha.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Utils {

	public class BlurBackground : MonoBehaviour {

		public RawImage m_target;
		public CanvasGroup m_childrens;
		public int iterations = 3;

		// Blur spread for each iteration - larger value means more blur
		public float blurSpread = 0.2f;

		RenderTexture m_renderTexture;

		void OnEnable()
		{
			if (m_target == null)
				m_target = GetComponent<RawImage> ();
			
			// Hidden before the capture so that neither the image nor the panel's children appear
			// in the frame that is read back.
			m_target.enabled = false;

			m_childrens.alpha = 0f;

			StartCoroutine(UpdateTarget());
	
		}

		/// <summary>
		/// Each enable creates a new RenderTexture and destroys the one that the previous enable
		/// created.
		/// </summary>
		IEnumerator UpdateTarget()
		{
			// ReadPixels reads the active render target, so waiting for the end of the frame makes
			// the capture include everything rendered this frame.
			yield return new WaitForEndOfFrame();

			Texture2D backBuffer = new Texture2D(Screen.width, Screen.height);

			Rect textureRect = new Rect(0, 0, Screen.width, Screen.height);
			
			backBuffer.ReadPixels(textureRect, 0, 0);
			backBuffer.Apply();

			RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);

			rt.filterMode = FilterMode.Bilinear;


			Blur(backBuffer, rt);

			// The CPU-side copy is only needed as blur input, so it is destroyed right after use.
			Object.Destroy(backBuffer);
						
			if (m_renderTexture != null)
				Object.Destroy(m_renderTexture);
			m_renderTexture = rt;
			m_target.texture = rt;

			m_target.enabled = true;

			m_childrens.alpha = 1f;
			
		}

		/// <summary>
		/// Static, so every instance shares one material, which is created on first use.
		/// </summary>
		protected static Material m_Material = null;

		protected Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material(Shader.Find("Hidden/BlurEffectConeTap"));
					m_Material.hideFlags = HideFlags.DontSave;
				}
				return m_Material;
			}
		}

		// Performs one blur iteration.
		public void FourTapCone (RenderTexture source, RenderTexture dest, int iteration)
		{
			// With the default blurSpread of 0.2, passes 0, 1 and 2 sample at offsets 0.5, 0.7 and
			// 0.9.
			float off = 0.5f + iteration*blurSpread;
			Graphics.BlitMultiTap (source, dest, material,new Vector2[]{new Vector2(-off, -off),new Vector2(-off,  off),new Vector2( off,  off),new Vector2( off, -off)});
		}

		// Downsamples the texture to a quarter resolution.
		private void DownSample4x (Texture source, RenderTexture dest)
		{
			float off = 1.0f;
			Graphics.BlitMultiTap (source, dest,material, new Vector2(-off, -off), new Vector2(-off,  off), new Vector2( off,  off), new Vector2( off, -off));
		}

		void Blur(Texture source, RenderTexture destination)
		{
			// For example, a 1920x1080 capture is blurred at 480x270. With iterations set to 0,
			// the downsampled buffer is copied straight to destination.
			int rtW = source.width/4;
			int rtH = source.height/4;
			RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0);

			// Copy source to the 4x4 smaller texture.
			DownSample4x (source, buffer);

			// Blur the small texture
			for(int i = 0; i < iterations; i++)
			{
				RenderTexture buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0);

				FourTapCone (buffer, buffer2, i);
				buffer.Release();

                RenderTexture.ReleaseTemporary(buffer);
				buffer = buffer2;
			}

			// Copies the small blurred buffer back up to the destination's full size.
			Graphics.Blit(buffer, destination);
			buffer.Release();
            RenderTexture.ReleaseTemporary(buffer);
		}
	}
}
