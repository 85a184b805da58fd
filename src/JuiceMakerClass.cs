using UnityEngine;

// One blender of the juice maker.
[System.Serializable]
public class JuiceMakerClass
{
    public GameObject juiceMaker;
    public GameObject juiceMakerJuiceEmpty;
    public GameObject juiceMakerJuice;
    public GameObject redLight;
    public GameObject greenLight;
    // Where each light sits on the body of each upgrade level.
    public Transform[] redLightPos;
    public Transform[] greenLightPos;
    public ParticleSystem paritclemaking;
}
