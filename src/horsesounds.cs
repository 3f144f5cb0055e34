/*
 * Plays horse sound effects as one-shots through a single AudioSource, so overlapping calls layer
 * rather than cut each other off.
 */
using UnityEngine;

public class horsesounds : MonoBehaviour
{
    public AudioSource abc;
    public AudioClip horsejump;
    public AudioClip horsewinning;
    public AudioClip horseturn;
    public AudioClip khur1, khur2,khur3,khur4;
    /// <summary>
    /// The float argument is the one-shot volume scale passed straight to PlayOneShot, so 1 plays
    /// the clip at the source's own volume.
    /// </summary>
    public  void playjump (float val)
    {
        abc.PlayOneShot (horsejump,val);
    }
    public  void playwin (float val)
    {
        abc.PlayOneShot (horsewinning,val);
    }
    public  void playturn (float val)
    {
        abc.PlayOneShot (horseturn,val);
    }


    public  void playkhur1 (float vol)
    {
        abc.PlayOneShot (khur1,vol);
    }
    public  void playkhur2 (float vol)
    {
        abc.PlayOneShot (khur2,vol);
    }
    public  void playkhur3 (float vol)
    {
        abc.PlayOneShot (khur3,vol);
    }
    public  void playkhur4 (float vol)
    {
        abc.PlayOneShot (khur4,vol);
    }


}
