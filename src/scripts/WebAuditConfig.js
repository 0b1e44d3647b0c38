// Client script of the configuration pages.
