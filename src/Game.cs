/*
 * Plain value type that groups four strings and a Texture2D for one game entry.
 */
using UnityEngine;

public struct Game {
    public string name;
    public string androidurl;
    public string iosurl;
    public string iconurl;
    public Texture2D icon;
}
