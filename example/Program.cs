using UnityEngine;

// Starts the game: builds the scene, then plays it from typed commands on standard input until
// quit or the end of input, both of which quit through Application.Quit.
new GameScene();
System.Console.WriteLine(Commands.help);
string line;
while (!FrameLoop.quit && (line = System.Console.ReadLine()) != null) {
    System.Console.Write(Commands.Do(line));
}
if (!FrameLoop.quit) {
    Application.Quit();
}
