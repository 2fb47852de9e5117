/// <summary>The hints of the in-play guide.</summary>
public enum GUIDEINDEX
{
    Null, MoveAround, RotateAround, FireBtn, ClipCount, ReloadBtn, GenageBtn, SwitchBtn, MedicalBtn, Crouch
}
