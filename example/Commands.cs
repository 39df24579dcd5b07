/*
 * Parses one typed line into a command word and its arguments and runs it: tap presses a visible
 * button inside one frame, wait steps the frame loop, drive moves the car between frames and look
 * prints the active scene tree.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The typed commands: tap NAME, wait SECONDS, drive X Z and look.</summary>
public static class Commands
{
    public static void Run(string line)
    {
        // The split limit of 2 keeps the rest of the line whole, so "tap Sound On" looks for the
        // object named "Sound On".
        var words = line.Trim().Split(' ', 2);
        var numbers = words.Length < 2 ? new float[0] : Array.ConvertAll(words[1].Split(' '), w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN);
        // One bad number empties the list, so "drive 5 x" fails the count check and prints the
        // usage line instead of driving.
        if (Array.Exists(numbers, float.IsNaN)) numbers = new float[0];
        if (words[0] == "tap" && words.Length == 2) Tap(words[1]);
        else if (words[0] == "wait" && numbers.Length == 1) Wait(numbers[0]);
        else if (words[0] == "drive" && numbers.Length == 2) Drive(numbers[0], numbers[1]);
        else if (words[0] == "look") Look();
        else if (words[0] != "") Console.WriteLine("commands: tap NAME, wait SECONDS, drive X Z, look");
    }

    /// <summary>Clicks a button that is active on screen, in a frame of its own.</summary>
    static void Tap(string name)
    {
        // Find sees only objects active in the hierarchy, so a button inside a hidden dialog gives
        // this message.
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button " + name + " on screen");
        else Host.Frame(button.onClick.Invoke);
    }

    static void Wait(float seconds)
    {
        // One frame is 1/60 second, so wait 0.5 runs Math.Round(30) = 30 frames.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++) Host.Frame();
    }

    /// <summary>Stands in for the car controller and joystick: puts the car at X Z, keeping its height.</summary>
    static void Drive(float x, float z)
    {
        var car = GameObject.FindGameObjectWithTag("Player");
        if (car == null) Console.WriteLine("no car to drive here");
        else car.transform.position = new Vector3(x, car.transform.position.y, z);
    }

    static void Look()
    {
        Console.WriteLine("scene " + Host.SceneName);
        foreach (var root in Host.Roots) Show(root, "  ");
    }

    static void Show(GameObject shown, string indent)
    {
        if (!shown.activeSelf) return;
        var text = shown.GetComponent<Text>();
        // Text is quoted, and a world position is printed only for objects that have a Collider.
        Console.WriteLine(indent + shown.name + (text == null ? "" : " \"" + text.text + "\"") + (shown.GetComponent<Collider>() == null ? "" : " at " + shown.transform.position));
        for (int i = 0; i < shown.transform.childCount; i++) Show(shown.transform.GetChild(i).gameObject, indent + "  ");
    }
}
