/*
 * Builds Splash during one frame, then runs each typed line until input ends.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("Splash");
Host.Frame();
for (string line; (line = Console.ReadLine()) != null;) Commands.Run(line);
