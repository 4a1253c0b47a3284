/* Stand-in for DC32.dll, the native licence check that cannot be had here. It refuses every
 * key: validate returns 0, which the callers read as "not licensed". No key passes it. */
int validate(const char *licenseString)
{
    (void)licenseString;
    return 0;
}
