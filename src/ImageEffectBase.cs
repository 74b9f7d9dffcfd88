using UnityEngine;

[AddComponentMenu("")]
[RequireComponent (typeof(Camera))]
public class ImageEffectBase : MonoBehaviour {
	// Provides a shader property that is set in the inspector
	// and a material instantiated from the shader
	public Shader shader;
	private Material m_Material;
	
	protected void Start () {
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		// A missing or unsupported shader disables the effect.
		if (!shader || !shader.isSupported)
			enabled = false;
	}
	
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shader);
				// HideAndDontSave keeps the material out of the scene and out of saving, so it has
				// to be destroyed by hand in OnDisable.
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected void OnDisable() {
		if(m_Material) {
			// On re-enable the material is rebuilt lazily through the material getter.
			DestroyImmediate(m_Material);
		}
	}
}
