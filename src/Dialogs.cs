/// <summary>Tells the player that the money is not enough.</summary>
public class NoMoneyTipsDialog : BaseDialog<NoMoneyTipsDialog>
{
}

/// <summary>The driving controls.</summary>
public class ControlDialog : BaseDialog<ControlDialog>
{
}

/// <summary>Pause of the endless patient mission.</summary>
public class EndlessPickPatientPauseDialog : BaseDialog<EndlessPickPatientPauseDialog>
{
}

/// <summary>Pause of the normal patient mission.</summary>
public class NormalPickPatientPauseDialog : BaseDialog<NormalPickPatientPauseDialog>
{
}
