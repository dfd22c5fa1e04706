using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// One flag per entry in CameraScript.cameras, telling whether that entry's Camera component is
    /// enabled.
    /// </summary>
    static bool[] CamerasOn()
    {
        return Object.FindObjectOfType<CameraScript>().cameras.Select(c => c.GetComponent<Camera>().enabled).ToArray();
    }

    /// <summary>
    /// Describes the material of the last Blit into the camera's target texture, shader name then
    /// properties; a null material is false through Object's bool conversion, giving nothing.
    /// </summary>
    static string Rendered(string camera)
    {
        Material material = Play.Get<Camera>("Cameras/" + camera).targetTexture.material;
        return material ? material.ToString() : "nothing";
    }

    [Fact]
    public void GameMusicRemovesTheMenuMusic()
    {
        Play.Begin("MainMenu");
        Play.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("MainMenuMusic(Clone)"));
        Play.Run("call ApplicationManager.infiniteMode", "wait 1.5");
        Assert.True(Play.Shown("GameMusic"));
        // Starting the game mode must leave no active object named after the menu music's clone.
        Assert.Null(GameObject.Find("MainMenuMusic(Clone)"));
    }

    [Fact]
    public void CKeyCyclesCamerasAndNumberKeysPickOne()
    {
        Play.Begin("Level1");
        Play.Run("key C", "key C");
        Assert.Equal(new[] { false, true, false, false, false }, CamerasOn());
        Play.Run("key Alpha5");
        Assert.Equal(new[] { false, false, false, false, true }, CamerasOn());
        // From camera 4 a C press goes to camera 2, the one after the camera C last chose, so
        // number keys do not move the C sequence.
        Play.Run("key C");
        Assert.Equal(new[] { false, false, true, false, false }, CamerasOn());
    }

    [Fact]
    public void OrbitsKeepTheirDistanceWhileTurning()
    {
        Play.Begin("Level1");
        Play.Run("wait 1");
        Transform planet = Program.Find("Planet").transform;
        Assert.Equal(5, (planet.position - new Vector3(0, -4.5f, 0)).magnitude, 3);
        // A 30 degree turn on a radius of 5 puts x at 5 × sin 30° = 2.5.
        Assert.Equal(2.5f, planet.position.x, 3);
        Assert.Equal(30, planet.eulerAngles.y, 3);

        Play.Begin("MainMenu");
        Play.Run("wait 1");
        Transform camera = Program.Find("MainCamera").transform;
        // 26.565 degrees is the angle whose tangent is 0.5, and a squared length of 125 puts the
        // camera about 11.18 from the origin.
        Assert.Equal(26.565f, camera.eulerAngles.x, 3);
        Assert.Equal(4, camera.eulerAngles.y, 3);
        Assert.Equal(125, Vector3.Dot(camera.position, camera.position), 3);
    }

    [Fact]
    public void SlidersSetOneChannelAndATapSetsARandomOpaqueColour()
    {
        Play.Begin("Level1");
        Play.Run("slide Colours/Red 0.5", "slide Colours/LightGreen 0.25");
        Assert.Equal(new Color(0.5f, 1, 1, 1), Play.Get<Renderer>("Cube").material.color);
        Assert.Equal(new Color(1, 0.25f, 1, 1), Play.Get<Light>("Light").color);
        Play.Run("tap Cube", "tap Light");
        Assert.NotEqual(new Color(0.5f, 1, 1, 1), Play.Get<Renderer>("Cube").material.color);
        Assert.NotEqual(new Color(1, 0.25f, 1, 1), Play.Get<Light>("Light").color);
        Assert.Equal((1f, 1f), (Play.Get<Renderer>("Cube").material.color.a, Play.Get<Light>("Light").color.a));
    }

    [Fact]
    public void EffectsRenderThroughTheirShaderAndUnsupportedOnesAreDisabled()
    {
        Play.Begin("Level1");
        Object.FindObjectOfType<SepiaToneEffect>().shader.isSupported = false;
        // Two ways an effect can be unusable: a shader reported as unsupported, and no shader at
        // all; both effects are expected to switch themselves off.
        Object.FindObjectOfType<VortexEffect>().shader = null;
        Play.Run("key Alpha2");
        Assert.Equal("Hidden/Grayscale Effect _RampTex=GrayscaleRamp _RampOffset=0.1", Rendered("GrayscaleCamera"));
        Play.Run("key Alpha4");
        Assert.Equal("Hidden/Twirl Effect _Angle=50 _CenterRadius=(0.5, 0.5, 0.3, 0.3)", Rendered("TwirlCamera"));
        Play.Run("key Alpha3");
        // The sepia camera never had a Blit, so its target texture holds no material.
        Assert.Equal("nothing", Rendered("SepiaCamera"));
        Assert.False(Object.FindObjectOfType<SepiaToneEffect>().enabled);
        Assert.False(Object.FindObjectOfType<VortexEffect>().enabled);
    }

    [Fact]
    public void PausePanelOpensAtStartAndEachPressToggles()
    {
        Play.Begin("Level1");
        Play.Run("wait 0.1");
        Animator panel = Play.Get<Animator>("PauseCanvas/PausePanel");
        Transform button = Program.Find("PauseCanvas/PauseButton").transform;
        Assert.Equal(("Slide", 180f), (panel.state, button.eulerAngles.z));
        Play.Run("click PauseCanvas/PauseButton");
        Assert.Equal(("Unslide", 0f), (panel.state, button.eulerAngles.z));
        Play.Run("click PauseCanvas/PauseButton");
        Assert.Equal(("Slide", 180f), (panel.state, button.eulerAngles.z));
    }

    [Fact]
    public void SmallBehavioursPlayToggleTriggerAndScroll()
    {
        Play.Begin("Level1");
        Play.Run("wait 0.1");
        Assert.True(Play.Get<Animation>("Flag").isPlaying);
        Play.Run("click PauseCanvas/HintButton");
        // The first click hides the hint panel, so the panel is shown when the level starts.
        Assert.False(Play.Shown("PauseCanvas/HintPanel"));
        Play.Run("click PauseCanvas/HintButton");
        Assert.True(Play.Shown("PauseCanvas/HintPanel"));

        Play.Begin("MainMenu");
        // SetTrigger records ids in order, so exactly one trigger, with id 1, was set while the
        // menu began.
        Assert.Equal(new[] { 1 }, Play.Get<Animator>("MainCamera").triggers);
        Play.Run("call ApplicationManager.settingsPanelShow", "wait 9.5");
        Transform title = Program.Find("SettingsCanvas/Credits/Title").transform;
        Assert.Equal(0, title.position.y);
        Play.Run("wait 1");
        Assert.True(title.position.y > 0);
    }
}
