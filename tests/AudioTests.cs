/*
 * Checks that the first frame runs AudioController's Awake, which gives each Sound a source
 * carrying its clip, volume, pitch and loop, and that Play starts only the named source.
 */
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
    [Fact]
    public void EachSoundGetsItsSourceAndPlaysByName()
    {
        Sound[] sounds = Sounds("footstep", "pickup");
        sounds[1].volume = 0.5f;
        sounds[1].pitch = 2f;
        sounds[1].loop = true;
        Host.Frame(0.02f);
        AudioSource source = sounds[1].source;
        Assert.Equal((sounds[1].clip, 0.5f, 2f, true), (source.clip, source.volume, source.pitch, source.loop));
        Object.FindObjectOfType<AudioController>().Play("pickup");
        Assert.True(source.isPlaying);
        Assert.False(sounds[0].source.isPlaying);
    }
}
