// The start: a console host that does the Unity player's part. It holds the build's scenes (Scenes.cs
// builds each from the game's own components, in place of the scene files), runs frames of the
// stand-in engine and takes typed commands, one a line, as the player's input.
using System.Globalization;
using System.Reflection;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const float Frame = 1f / 60f;
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Engine.Scenes = Scenes.All;
SceneManager.LoadScene(0);
Engine.Step(Frame);
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        if (words[0] == "wait")
        {
            for (int frames = (int)MathF.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Frame); frames > 0 && !Engine.HasQuit; frames--)
                Engine.Step(Frame);
            continue;
        }
        Command(words);
    }
    catch (Exception e)
    {
        Console.WriteLine("Error: " + e.Message);
    }
    Engine.Step(Frame);
}

static void Command(string[] words)
{
    switch (words[0])
    {
        case "click":
            (MonoBehaviour button, MethodInfo method) = Find(words[1]);
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? [] : [Convert.ChangeType(words[2], parameters[0].ParameterType, CultureInfo.InvariantCulture)];
            Engine.Call(button, method.Name, args);
            break;
        case "press" or "release":
            (MonoBehaviour input, MethodInfo handler) = Find(words[1]);
            bool press = words[0] == "press";
            float value = !press ? 0f : words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 1f;
            foreach (InputActionPhase phase in press ? [InputActionPhase.Started, InputActionPhase.Performed] : new[] { InputActionPhase.Canceled })
                Engine.Call(input, handler.Name, new InputAction.CallbackContext(phase, value));
            break;
        case "choose":
            GameObject menu = Named(words[1]);
            int index = int.Parse(words[2]);
            if (menu.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = index;
            else if (menu.GetComponent<TMP_Dropdown>() is TMP_Dropdown tmpDropdown) tmpDropdown.value = index;
            else throw new ArgumentException(words[1] + " has no dropdown");
            Scenes.OnValueChanged.GetValueOrDefault(menu)?.Invoke();
            break;
        case "enter" or "exit":
            Engine.Trigger(Named(words[1]), Named(words[2]), words[0] == "enter");
            break;
        case "touch" or "leave":
            Engine.Contact(Named(words[1]), Named(words[2]), words[0] == "touch");
            break;
        case "show":
            Show();
            break;
        default:
            throw new ArgumentException("unknown command " + words[0]);
    }
}

// The active component of a game type and its public method, named as Type.Method.
static (MonoBehaviour, MethodInfo) Find(string name)
{
    string[] parts = name.Split('.');
    MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == parts[0])
        ?? throw new ArgumentException("no active " + parts[0]);
    return (target, target.GetType().GetMethod(parts[1]) ?? throw new ArgumentException(parts[0] + " has no method " + parts[1]));
}

static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

// Prints the screen: the scene, then each active object that shows something, with what it shows.
static void Show()
{
    Console.WriteLine("Screen: " + SceneManager.GetActiveScene().name);
    foreach (GameObject go in Engine.Objects)
    {
        List<string> parts = new();
        foreach (Component c in go.GetComponents<Component>())
            parts.Add(c switch
            {
                TextMeshProUGUI text => "\"" + text.text.Replace("\n", "\\n") + "\"",
                Image image => "colour " + image.color,
                Slider slider => "slider " + Round(slider.value),
                Dropdown dropdown => "dropdown " + dropdown.value,
                TMP_Dropdown dropdown => "dropdown " + dropdown.value,
                Canvas => "open",
                Rigidbody2D body => "rotation " + Round(body.transform.rotation.eulerAngles.z) + ", velocity " + body.velocity,
                CinemachineVirtualCamera camera => "size " + Round(camera.m_Lens.OrthographicSize),
                SurfaceEffector2D effector => "speed " + Round(effector.speed),
                AudioSource { isPlaying: true } audio => "playing " + audio.clip?.name + ", volume " + Round(audio.volume),
                ParticleSystem { isPlaying: true } particles => "particles" + (Equals(particles.startColor, default(ParticleSystem.MinMaxGradient)) ? "" : " " + particles.startColor),
                Animator animator when animator.GetBool("IsDead") => "IsDead",
                Renderer renderer => "texture offset " + renderer.material.mainTextureOffset,
                _ => null,
            });
        parts.RemoveAll(p => p == null);
        if (parts.Count > 0) Console.WriteLine(go.name + ": " + string.Join("; ", parts));
    }
    if (RenderSettings.skybox) Console.WriteLine("Skybox: " + RenderSettings.skybox.name + ", rotation " + Round(RenderSettings.skybox.GetFloat("_Rotation")));
}

static float Round(float f) => MathF.Round(f * 100) / 100;
