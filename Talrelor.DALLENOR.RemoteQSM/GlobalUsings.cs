global using ServerLibEnum = Talrelor.DALLENOR.Remote.ServerLibEnum;
