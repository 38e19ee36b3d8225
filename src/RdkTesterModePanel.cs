/*
 * Runs an RdkSimulation at a fixed step rate and shows its dots in a RawImage through a render
 * texture. BeginTask initializes the stage parameters, creates the texture and materials once, and
 * starts the simulation. Update advances the simulation in whole steps from accumulated frame
 * time, and LateUpdate draws the latest dot snapshot plus a faint aperture circle using GL
 * immediate mode. Cleanup stops the loop and destroys the GPU objects; it runs on quit, before the
 * battery stage advances, and again on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Parameters;
using EFMat;
using RDK;
using Stimuli;

public class RdkTesterModePanel : ModePanel
{
    [Header("UI References")]
    [SerializeField] private Text titleText;
    [SerializeField] private Button quitButton;
    [SerializeField] private RawImage background;

    private RdkTesterStageInfo _stageInfo;
    private RdkSimulation _sim;
    /// <summary>
    /// Latest dot positions; null until the first simulation step, so nothing is drawn before then.
    /// </summary>
    private DotSnapshot[] _snapshot;
    private bool _running;
    private float _simStepSec;
    /// <summary>
    /// Frame time not yet consumed by whole simulation steps.
    /// </summary>
    private float _timeAccum;

    private Color _bgColor = new Color(0.18f, 0.18f, 0.18f, 1f);

    private RenderTexture _renderTexture;
    private Material _dotMaterial;
    private Material _outlineMaterial;

    void Awake()
    {
        quitButton.onClick.AddListener(QuitButtonPressed);
    }

    public void BeginTask(RdkTesterStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        stageInfo.InitializeParameters(scriptContext);
        this._stageInfo = stageInfo;
        titleText.text = "RDK Tester";
        _running = true;

        SetupRenderTexture();
        BuildGraphicsResources();
        StartSimulation();
    }

    /// <summary>
    /// Also used for auto-restart. A simulation frame rate of 60 gives a step of about 0.0167, and
    /// a negative seed passes null instead of a fixed seed.
    /// </summary>
    private void StartSimulation()
    {
        _simStepSec = 1f / _stageInfo.SimulationFrameRate;
        _timeAccum = 0f;

        var config = _stageInfo.BuildConfig();
        _sim = new RdkSimulation();
        _sim.Initialize(config, _stageInfo.Seed < 0 ? (int?)null : _stageInfo.Seed);
    }

    void Update()
    {
        if (!_running || _sim == null) return;

        // When the run is complete without auto-restart, stepping stops but LateUpdate keeps
        // drawing the last snapshot.
        if (_sim.IsComplete)
        {
            if (_stageInfo.AutoRestart) StartSimulation();
            else return;
        }

        _timeAccum += Time.deltaTime;
        // With a step of 1/60, a 0.04 frame gives floor(2.4) = 2 steps and leaves about 0.0067 for
        // later. At most 4 steps run per frame; any excess time stays in the accumulator and is
        // worked off in later frames.
        int steps = Mathf.Min(Mathf.FloorToInt(_timeAccum / _simStepSec), 4);
        _timeAccum -= steps * _simStepSec;

        for (int i = 0; i < steps; i++)
        {
            // Stops mid-batch once the run finishes, so no step runs past completion.
            if (_sim.IsComplete) break;
            _snapshot = _sim.AdvanceFrame();
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the drawing reflects this frame's steps.
    /// </summary>
    void LateUpdate()
    {
        if (!_running || _snapshot == null || _sim == null) return;
        DrawToRenderTexture();
    }

    void OnDestroy()
    {
        Cleanup();
    }

    // ------------------------------------------------------------------ //
    //  Render-texture setup
    // ------------------------------------------------------------------ //

    private void SetupRenderTexture()
    {
        var rect = background.rectTransform;
        // Width and height are rounded and kept at least 1. A size of 1 or less, as a rect can
        // report before layout, falls back to the screen size.
        int w = Mathf.Max(1, Mathf.RoundToInt(rect.rect.width));
        int h = Mathf.Max(1, Mathf.RoundToInt(rect.rect.height));

        if (w <= 1 || h <= 1)
        {
            w = Screen.width;
            h = Screen.height;
        }

        _renderTexture = new RenderTexture(w, h, 0, RenderTextureFormat.ARGB32)
        {
            antiAliasing = 1,
            filterMode = FilterMode.Bilinear
        };
        _renderTexture.Create();

        background.texture = _renderTexture;
    }

    // ------------------------------------------------------------------ //
    //  Graphics resources (created once, reused every frame)
    // ------------------------------------------------------------------ //

    private void BuildGraphicsResources()
    {
        // Dots are textured quads using a white anti-aliased circle.
        _dotMaterial = new Material(Shader.Find("Sprites/Default"))
        {
            color = Color.white
        };
        _dotMaterial.mainTexture = MakeCircleTexture(64);

        _outlineMaterial = new Material(Shader.Find("Hidden/Internal-Colored"));
        // Depth testing always passes and depth writes are off, so outline lines are never hidden
        // by depth values.
        _outlineMaterial.SetInt("_ZTest", (int)UnityEngine.Rendering.CompareFunction.Always);
        _outlineMaterial.SetInt("_ZWrite", 0);
    }

    // ------------------------------------------------------------------ //
    //  Per-frame GL drawing into the RenderTexture
    // ------------------------------------------------------------------ //

    private void DrawToRenderTexture()
    {
        // The previous active target is saved and restored at the end so that later rendering is
        // not redirected into this texture.
        var prevRt = RenderTexture.active;
        RenderTexture.active = _renderTexture;

        GL.Clear(true, true, _bgColor);

        float halfW = _renderTexture.width / 2f;
        float halfH = _renderTexture.height / 2f;

        // Y-up projection with origin at screen centre, 1 unit = 1 pixel
        Matrix4x4 proj = Matrix4x4.Ortho(-halfW, halfW, -halfH, halfH, -1f, 1f);

        // ---- dots (batched quads) ----
        _dotMaterial.SetPass(0);
        GL.PushMatrix();
        GL.LoadProjectionMatrix(proj);
        GL.LoadIdentity();

        // Quads have a side of DotSizePixels and are centred on each snapshot position. Under this
        // projection, those positions are pixel offsets from the texture centre.
        float half = _sim.DotSizePixels / 2f;
        int count = _snapshot.Length;

        GL.Begin(GL.QUADS);
        GL.Color(Color.white);
        for (int i = 0; i < count; i++)
        {
            float cx = _snapshot[i].X;
            float cy = _snapshot[i].Y;

            GL.TexCoord2(0, 0); GL.Vertex3(cx - half, cy - half, 0);
            GL.TexCoord2(1, 0); GL.Vertex3(cx + half, cy - half, 0);
            GL.TexCoord2(1, 1); GL.Vertex3(cx + half, cy + half, 0);
            GL.TexCoord2(0, 1); GL.Vertex3(cx - half, cy + half, 0);
        }
        GL.End();
        GL.PopMatrix();

        // ---- aperture / stimulus-area outline ----
        DrawApertureOutline(proj);

        RenderTexture.active = prevRt;
    }

    private void DrawApertureOutline(Matrix4x4 proj)
    {
        _outlineMaterial.SetPass(0);
        GL.PushMatrix();
        GL.LoadProjectionMatrix(proj);
        GL.LoadIdentity();

        GL.Begin(GL.LINE_STRIP);
        GL.Color(new Color(1f, 1f, 1f, 0.15f));

        // With 64 segments the loop runs 65 times, and the last vertex equals the first, which
        // closes the strip.
        float r = _sim.StimulusRadiusPixels;
        int segs = 64;
        for (int i = 0; i <= segs; i++)
        {
            float angle = (float)i / segs * Mathf.PI * 2f;
            GL.Vertex3(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r, 0);
        }

        GL.End();
        GL.PopMatrix();
    }

    // ------------------------------------------------------------------ //
    //  Anti-aliased circle texture (white circle on transparent)
    // ------------------------------------------------------------------ //

    private static Texture2D MakeCircleTexture(int size)
    {
        var tex = new Texture2D(size, size, TextureFormat.RGBA32, false)
        {
            filterMode = FilterMode.Bilinear,
            wrapMode = TextureWrapMode.Clamp
        };

        // The pixel centre is offset by 0.5, with a 1.5-pixel fade between the inner and outer
        // radii. For size 64 the inner radius is 30.5, and a distance of 31.25 gives 255 × 0.5,
        // truncated to 127.
        float center = size / 2f;
        float outerR = center;
        float innerR = center - 1.5f;
        var pixels = new Color32[size * size];

        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++)
            {
                float dx = x - center + 0.5f;
                float dy = y - center + 0.5f;
                float dist = Mathf.Sqrt(dx * dx + dy * dy);

                byte a;
                if (dist <= innerR)
                    a = 255;
                else if (dist >= outerR)
                    a = 0;
                else
                    a = (byte)(255f * (1f - (dist - innerR) / (outerR - innerR)));

                pixels[y * size + x] = new Color32(255, 255, 255, a);
            }
        }

        tex.SetPixels32(pixels);
        // No mipmaps are built, and the CPU copy is dropped, which makes the texture non-readable
        // afterwards.
        tex.Apply(false, true);
        return tex;
    }

    // ------------------------------------------------------------------ //
    //  Cleanup / lifecycle
    // ------------------------------------------------------------------ //

    private void Cleanup()
    {
        // Stopping first halts Update and LateUpdate. Each resource is nulled after destruction,
        // so the second call from OnDestroy after a quit does nothing.
        _running = false;
        if (_renderTexture != null)
        {
            // The RawImage is detached before release so that it never shows a destroyed texture.
            if (background != null) background.texture = null;
            _renderTexture.Release();
            Destroy(_renderTexture);
            _renderTexture = null;
        }
        if (_dotMaterial != null)
        {
            Destroy(_dotMaterial);
            _dotMaterial = null;
        }
        if (_outlineMaterial != null)
        {
            Destroy(_outlineMaterial);
            _outlineMaterial = null;
        }
    }

    private void QuitButtonPressed()
    {
        Cleanup();
        BatteryManager.AdvanceBatteryStage();
    }

    #region Panel lifecycle

    public override void FocusAcquired() { }
    public override void FocusLost() { }

    #endregion
}
