// Stand-in for the outside "Hardware" library of the device. The program only creates it.
public class Hardware
{
}
