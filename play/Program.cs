// The host example: plays the engine's part (the scenes' objects) and turns typed commands into the player's clicks.
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("00-Menu");
EngineHost.Step();
Commands commands = new Commands(Console.Out);
string line;
while ((line = Console.ReadLine()) != null)
{
    commands.Run(line);
}
