URL = http://127.0.0.1:8080/WebForm1.aspx

src/bin/WebForm1.dll: src/WebForm1.aspx.cs
	mkdir -p src/bin
	mcs -target:library -r:System.Web -r:System.Data -r:System.Configuration -out:$@ $<

run: src/bin/WebForm1.dll
	python3 stubs/sqlserver.py & echo $$! > run.pids
	fastcgi-mono-server4 --applications=/:src --socket=tcp:127.0.0.1:9000 & echo $$! >> run.pids
	nginx -p . -c nginx.conf -g 'daemon off;' & echo $$! >> run.pids
	@echo "Open $(URL); stop with: make stop"

stop:
	kill $$(cat run.pids); rm run.pids

test: run
	for i in $$(seq 30); do python3 -c "import urllib.request; urllib.request.urlopen('$(URL)', timeout=60)" && break; sleep 2; done; \
	pytest tests; status=$$?; $(MAKE) stop; exit $$status

.PHONY: run stop test
