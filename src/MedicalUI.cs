/// <summary>The medkit popup of the HUD, shown when there is none to use or no need of one.</summary>
public class MedicalUI : PopupUI
{
    public static MedicalUI medicalUIScript;

    void Awake()
    {
        medicalUIScript = this;
    }
}
