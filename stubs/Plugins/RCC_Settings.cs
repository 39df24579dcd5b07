// Stand-in for the car controller's settings and the on-screen joystick (CnControls): outside code
// whose driving the example host's "drive" command replaces; they hold nothing the scripts use.
public class RCC_Settings
{
}

namespace CnControls
{
}
