/*
 * Holds sixteen GameObject references, one per boss skill, to be filled in the inspector; it has
 * no methods, so it does nothing with them itself.
 */
using UnityEngine;

public class Boss_Skill_Info : MonoBehaviour {

    public GameObject skillBoss01;
    public GameObject skillBoss02;
    public GameObject skillBoss03;
    public GameObject skillBoss04;
    public GameObject skillBoss05;
    public GameObject skillBoss06;
    public GameObject skillBoss07;
    public GameObject skillBoss08;
    public GameObject skillBoss09;
    public GameObject skillBoss10;
    public GameObject skillBoss11;
    public GameObject skillBoss12;
    public GameObject skillBoss13;
    public GameObject skillBoss14;
    public GameObject skillBoss15;
    public GameObject skillBoss16;
}
