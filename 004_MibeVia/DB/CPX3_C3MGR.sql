-- CPX3_C3MGR: wird vom Assistenten nur geöffnet, nie abgefragt
PRAGMA user_version = 1;
