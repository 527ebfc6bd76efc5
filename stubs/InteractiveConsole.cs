// Stands in for the share console of a social network's SDK, which can't be had here.
using System;
using UnityEngine;

public class InteractiveConsole : MonoBehaviour
{
    private bool isLoggedIn;
    public int shares;

    public bool ShareButton()
    {
        if (!this.isLoggedIn)
        {
            this.isLoggedIn = true;
            return false;
        }
        Console.WriteLine("Shared");
        this.shares++;
        return true;
    }
}
